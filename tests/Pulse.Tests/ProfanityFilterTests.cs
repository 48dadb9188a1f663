/*
 * Checks ProfanityCleaner on whole words, parts of words, letters spread out by spaces, and clean
 * text.
 */
using BridaFen.ProfanityFilter.Domain;
using Xunit;

namespace Pulse.Tests
{
	public class ProfanityFilterTests
	{
		[Fact]
		public void WholeAndPartialProfanityWordsAreReplacedAndCleanWordsKept()
		{
			// Matching ignores case, and a whole word holding a profanity becomes the given "#".
			Assert.Equal("hey # you # in class", ProfanityCleaner.Clean("hey ASS you Fuckface in class", "#"));
			Assert.Equal("good game everyone", ProfanityCleaner.Clean("good game everyone"));
		}

		[Fact]
		public void ATextThatSpellsAProfanityAcrossSpacesBecomesAsterisks()
		{
			// When a profanity is spelled across spaces, the whole text becomes asterisks, not the
			// given replacement.
			Assert.Equal("***", ProfanityCleaner.Clean("a s s", "#"));
		}

		[Fact]
		public void CleanWordsThatOnlyJoinedHoldAPartialProfanityAreKept()
		{
			Assert.Equal("half a cup", ProfanityCleaner.Clean("half a cup", "#"));
		}
	}
}
