/*
 * Converts in both directions between objects and the content of REST responses.
 */
namespace BridaFen.EvreRix {

    public interface MediaType {
        object Marshall( object o );
        T Unmarshall<T>( RestResponse response );
        object ParseResponseStream( RestResponse response );
    }
}
