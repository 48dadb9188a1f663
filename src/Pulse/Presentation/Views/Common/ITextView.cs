/*
 * Text view controlled only through Show and Hide, with no member for setting content.
 */
namespace BridaFen.Pulse.Presentation.Views.Common {

  public interface ITextView {

    void Show();

    void Hide();
  }

}
