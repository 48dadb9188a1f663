using System;

namespace BridaFen.Common {
	/// <summary>
	/// Holds the server models that responses patch, one per type.
	/// </summary>
	public interface ISupernovaModelHandler {
		void Set(object model, Type type);
		/// <summary>
		/// Finds a model by its class name and gives the type it is kept under.
		/// </summary>
		object Get(string name, out Type type);
	}
}
