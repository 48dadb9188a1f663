/*
 * Carries no data: the class has no fields and only a parameterless constructor.
 */
namespace BridaFen.Pulse.Presentation.Popups.Nickname
{
    public class AssignNicknamePopupRequestData
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public AssignNicknamePopupRequestData()
        {
        }
    }
}
