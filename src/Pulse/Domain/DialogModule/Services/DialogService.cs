/*
 * Passes dialog requests to the repository and rejects a null repository when it is constructed.
 */
using System;
using BridaFen.Pulse.Domain.DialogModule.Repositories;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.DialogModule.Services
{
    public class DialogService : IDialogService
    {
        private IDialogRepository dialogRepository;

        public DialogService(IDialogRepository dialogRepository)
		{
            if(dialogRepository == null)
            {
                throw new ArgumentNullException("dialogRepository == null");
            }

            this.dialogRepository = dialogRepository;
		}

        public IDialog GetDialog(long id)
        { 
            // Master data lookup by id, done in the repository.
            return dialogRepository.GetDialog(id);
        }

        public IDialog GetForcedArrowDialog(string pointerTarget)
        {
            // Each call yields a new dialog aimed at pointerTarget.
            return dialogRepository.GetForcedArrowDialog(pointerTarget);
        }
    }
}
