/*
 * Request with no body fields, defined only by its /bank/transactionDone path.
 */
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class BankTransactionDoneRequest : BaseRequest
    {
        public override string Path { get { return "/bank/transactionDone"; } }
    }
}
