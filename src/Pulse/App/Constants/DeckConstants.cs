using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Constants
{
	/// <summary>
	/// The deck sorts and filters of the domain's deck constants, for the screens that reach them through this namespace.
	/// </summary>
	public static class DeckConstants
	{
		public static Dictionary<string, Comparison<ICharacterProfileComparable>> deckSortComparer
		{
			get { return Domain.GamerModule.Constants.DeckConstants.deckSortComparer; }
		}

		public static Dictionary<string, Predicate<ICharacterProfileComparable>> deckFilterPredicate
		{
			get { return Domain.GamerModule.Constants.DeckConstants.deckFilterPredicate; }
		}

		public static Dictionary<string, Predicate<ICharacterProfileComparable>> characterClassPredicate
		{
			get { return Domain.GamerModule.Constants.DeckConstants.characterClassPredicate; }
		}
	}
}
