using System;

namespace BridaFen.Pulse.Domain.BattleModule
{
    /// <summary>
    /// BattlePhase 抽象クラス
    /// </summary>
    public abstract class AbstractBattlePhase
    {
        #region Constructor
        /// <summary>
        /// Base for battle phases; every hook is a no-op unless a subclass overrides it.
        /// </summary>
        protected AbstractBattlePhase() { }

        #endregion
        

		#region Virtual Method

		/// <summary>
		/// Initializes the battle phase.
		/// フェーズの初期化
		/// </summary>
		public virtual void InitializesBattlePhase()
        {
            // override
        }
		
        /// <summary>
        /// BattlePhase毎の更新Type
        /// </summary>
        /// <remarks>Gets the type of the phase.</remarks>
        public virtual int PhaseType { get; set; }

        /// <summary>
        /// Time spent in the phase.
        /// </summary>
        public virtual float TimeInPhase { get; set; }

        /// <summary>
        /// フェーズ開始時処理（外部からフェーズに入る時に呼び出す）
        /// First function that is invoked when entering a battle Phase
        /// </summary>
        public virtual void OnEnterPhase() { }

        /// <summary>
        /// フェーズ終了時処理（外部からフェーズが終了した時に呼び出す）
        /// Last function that is invoked when leaving a Battle Phase
        /// </summary>
        public virtual void OnExitPhase() { }

        /// <summary>
        /// フェーズの更新処理（外部からフェーズの更新時に呼び出す）
        /// </summary>
        public virtual void OnUpdate() { }

		/// <summary>
		/// Sets the phase controller.
		/// </summary>
		/// <param name="phaseController">Phase controller as an object.</param>
		public virtual void SetPhaseController(System.Object phaseController) { }
		#endregion
	}

	/// <summary>
	/// BattlePhase 抽象クラス
	/// </summary>
	public abstract class AbstractBattlePhase<T> : AbstractBattlePhase where T : class
	{
		#region Property
		/// <summary>
		/// Null until SetPhaseController receives an object of type T.
		/// </summary>
		public T Controller { get { return controller; } }
		#endregion

		#region Constructor
		protected AbstractBattlePhase() { }
		#endregion

		#region Public Method
		/// <summary>
		/// Sets the phase controller.
		/// </summary>
		/// <param name="phaseController">Phase controller as an object.</param>
		public sealed override void SetPhaseController(object phaseController)
		{
			if(phaseController == null)
			{
				return;
			}

			if(phaseController is T)
			{
				T tempController = phaseController as T;
				controller = tempController;
			}
		}
		#endregion

		private T controller;
	}
}
