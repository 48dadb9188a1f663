using Thrift.Protocol;
using Thrift.Transport;
using BridaFen.Pulse.Domain.Models;
using ThriftMasterData;

namespace BridaFen.Pulse.Domain.MasterDataModule.Factories
{
    /// <summary>
    /// <para> Contiene los métodos necesarios para el parseo de los datos del maestro de datos. </para>
    /// 
    /// <para> Ejemplo de uso: </para>
    /// 
    /// <para> <code>IDataModelFactory dataModelFactory = new DataModelFactory ();</code></para>
    /// <para> <code>MasterData masterData = dataModelFactory.CreateMasterData&lt;MasterData&gt; (data);</code></para>
    /// </summary>

    public class DataModelFactory : IDataModelFactory
    {
        /// <summary>
        /// <para>Inicializa una nueva instancia de la clase <see cref="BridaFen.Pulse.Domain.MasterDataModule.Factories.DataModelFactory"/>.</para>
        /// </summary>
        public DataModelFactory()
        {
        }

        /// <summary>
        /// Creates the master data.
        /// </summary>
        /// <returns>The master data.</returns>
        /// <param name="data">Data.</param>
        public T CreateMasterData<T>(byte[] data)
            where T : class
        {
            // A null buffer yields null instead of throwing, so callers must treat null as
            // "nothing decoded".
            if (data == null)
            {
                return null;
            }

            // The buffer is always decoded as MasterData with the Thrift compact protocol,
            // whatever T is; T only picks the type the result is cast to.
            MasterData masterData = new MasterData();
            masterData.Read(new TCompactProtocol(new TMemoryBuffer(data, false)));

            // TryCast is not shown here, so what it returns when MasterData does not fit T is not
            // settled by this code.
            return masterData.TryCast<T>();
        }
    }
}
