namespace BridaFen.Common {
	/// <summary>
	/// The model handler that response patches go to; a DefaultSupernovaModelHandler until one is
	/// set.
	/// </summary>
	public static class SuperNovaModelManager {
		static ISupernovaModelHandler _instance = new DefaultSupernovaModelHandler();

		public static ISupernovaModelHandler Instance {
			get { return _instance; }
		}

		public static void SetModelHandler(ISupernovaModelHandler modelHandler) {
			_instance = modelHandler;
		}
	}
}
