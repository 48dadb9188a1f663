/*
 * Extension helpers on the BattleConstants enums; IsPVPBattleType reports whether a battle type is
 * one of the four PVP kinds.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Constants
{	
    public static class BattleConstantsExtensions
	{	    
        #region BattleConstants

	    public static bool IsPVPBattleType(this BattleConstants.BattleType battleType)
	    {
	        switch (battleType)
	        {
	            case BattleConstants.BattleType.PVP_DIRECT:
	            case BattleConstants.BattleType.PVP_GUILDWAR:
                case BattleConstants.BattleType.PVP_RANKED:
                case BattleConstants.BattleType.PVP_UNRANKED:
	                return true;
                // NONE, PVE, TUTORIAL and both test types land here.
                default:
	                return false;
	        }
	    }

	    #endregion

	}
}
