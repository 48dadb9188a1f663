/*
 * Gives callers the initial asset preload by passing the download type and both callbacks straight
 * to the repository, which it requires at construction.
 */
using System;

using BridaFen.Pulse.Domain.InitialDownload.Enums;
using BridaFen.Pulse.Domain.InitialDownload.Repositories;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.InitialDownload.Services
{
	public class InitialDownloadService : IInitialDownloadService
	{	
		#region Repositories
		
		private IInitialDownloadRepository initialDownloadRepository;
		
		#endregion
		
		public InitialDownloadService (IInitialDownloadRepository initialDownloadRepository)
		{			
			if (initialDownloadRepository == null)
			{
				throw new ArgumentNullException("initialDownloadRepository == null");
			}

			this.initialDownloadRepository = initialDownloadRepository;
		}
		
		#region IInitialDownloadService implementation

        /// <summary>
        /// onProgress receives one overall value from 0 to 1 across every chunk, and a value of 1
        /// marks completion.
        /// </summary>
        public void PreloadRequiredAssets(InitialDownloadType type, Action<float> onProgress, Action<IErrors> onErrors)
        {
            initialDownloadRepository.PreloadRequiredAssets(type, onProgress, onErrors);
        }

		#endregion
	}
}
