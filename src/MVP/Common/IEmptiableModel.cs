using System;

namespace BridaFen.MVP.Common
{
    /// <summary>
    /// Interface used to tell if an Object is empty or not.
    /// </summary>
    public interface IEmptiableModel
    {
        /// <summary>
        /// True when the model holds no data.
        /// </summary>
        bool IsEmpty { get; }
    }
}
