namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    using MVP.Common;

    /// <summary>
    /// Model for the BattleResultPopup.
    /// </summary>
    /// <seealso cref="MVP.Common.MonoEventModel&lt;BattleResultPopupModel&gt;" />
    public class BattleResultPopupModel : MonoEventModel<BattleResultPopupModel>
    {
        private BattleResultRequestData _model;

        public override bool IsEmpty => _model == null;

        /// <summary>
        /// セットモデル
        /// </summary>
        /// <param name="model">モデル</param>
        public void SetModel(BattleResultRequestData model)
        {
            _model = model;
            // Listeners are notified on every set, including a null model.
            RaiseEvent(this);
        }

        /// <summary>
        /// モデルデータを取得
        /// </summary>
        public BattleResultRequestData Data => _model;
    }
}
