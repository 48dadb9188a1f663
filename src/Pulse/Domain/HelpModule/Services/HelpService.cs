/*
 * Gives callers help contents by id by forwarding each lookup to the help repository supplied at
 * construction. That repository returns null for ids it does not hold.
 */
using BridaFen.Pulse.Domain.HelpModule.Repositories;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HelpModule.Services
{
    public class HelpService : IHelpService
    {
        #region repositories
        private IHelpRepository _helpRepository = null;
        #endregion

        public HelpService(IHelpRepository helpRepository)
        {
            _helpRepository = helpRepository;
        }

        #region IHelpService implementation
        public IHelpContents GetHelpDataById(long id)
        {
            return _helpRepository.GetHelpDataById(id);
        }
        #endregion
    }
}
