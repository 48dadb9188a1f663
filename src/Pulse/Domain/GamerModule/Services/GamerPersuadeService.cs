namespace BridaFen.Pulse.Domain.GamerModule.Services
{
    using BridaFen.Pulse.Domain.GamerModule.Repositories;
    using Models;
    using Networking.Responses;

    /// <summary>
    /// In charge of providing access to the gamer persuade information.
    /// </summary>
    public class GamerPersuadeService : IGamerPersuadeService
    {
        /// <summary>
        /// All reads pass straight through to this repository; the service keeps no state of its
        /// own.
        /// </summary>
        private IGamerPersuadeRepository _gamerPersuadeRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="GamerPersuadeService"/> class.
        /// </summary>
        /// <param name="gamerPersuadeRepository">IGamerPersuade repository used to retrieve and make calls for IGamerPersuade models.</param>
        public GamerPersuadeService(IGamerPersuadeRepository gamerPersuadeRepository)
        {
            this._gamerPersuadeRepository = gamerPersuadeRepository;
        }

        /// <summary>
        /// Gets the gamer persuade offer.
        /// </summary>
        /// <value>Gamer persuade offer.</value>
        public IGamerPersuade GamerPersuade
        {
            get
            {
                return this._gamerPersuadeRepository.GamerPersuade;
            }
        }

        /// <summary>
        /// Gets cumulative persuasion rate of the specified character at current user state.
        /// </summary>
        /// <param name="characterId">Character identifier.</param>
        /// <returns>Character's cumulative persuasion rate.</returns>
        public double GetCumulativePersuasionRate(long characterId)
        {
            return this._gamerPersuadeRepository.GetCumulativePersuasionRate(characterId);
        }
    }
}
