using System;

using BridaFen.Pulse.Domain.HintModule.Repositories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HintModule.Services
{
	/// <summary>
	/// Forwards hint requests to the repository and rejects a null repository up front.
	/// </summary>
	public class HintService : IHintService
	{	
	
		#region Repositories
		
		/// <summary>
		/// The hint repository.
		/// </summary>
		private IHintRepository hintRepository;
		
		#endregion
		
		#region Construction and Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="HintModule.Services.HintService"/> class.
		/// </summary>
		/// <param name='hintRepository'>
		/// Hint repository.
		/// </param>
		public HintService(IHintRepository hintRepository) 
		{
			if(hintRepository == null)
			{
				throw new ArgumentNullException("hintRepository == null");
			}
			
			this.hintRepository = hintRepository;
		}
		
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Gets the next hint.
		/// </summary>
		/// <returns>
		/// The next hint.
		/// </returns>
		public string NextHint 
		{
			get
			{
				// Each read draws a new random hint, so two reads can give different text.
				return hintRepository.NextHint;
			}
			
		}

		/// <summary>
		/// Gets the battle result hint.
		/// </summary>
		/// <returns>
		/// The battle result hint.
		/// </returns>
		public ILoadingTips BattleResultHint
		{
			get
			{
				return hintRepository.BattleResultHint;
			}			
		}
		#endregion
	}
}
