namespace BridaFen.Pulse.Presentation.Popups
{
    using MVP.Common;

    /// <summary>
    /// Popup 模型の基本クラス。
    /// </summary>
    public class BasePopupModel<REQUEST_DATA> : MonoEventModel<BasePopupModel<REQUEST_DATA>>
    {
        private REQUEST_DATA _model;

        /// <summary>
        /// For a value-type REQUEST_DATA this is never true.
        /// </summary>
        public override bool IsEmpty => _model == null;

        /// <summary>
        /// モデル設定
        /// </summary>
        /// <param name="model">追加情報が必要なポップアップのモデル。 バトル結果ポップアップなど</param>
        public virtual void SetModel(REQUEST_DATA model)
        {
            _model = model;
            // The event is raised even when the new model is null or unchanged.
            RaiseEvent(this);
        }

        /// <summary>
        /// データの取得
        /// </summary>
        public virtual REQUEST_DATA Data => _model;
    }
}
