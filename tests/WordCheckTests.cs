/*
 * Checks that, with English selected, a capitalized real word passes and a non-word fails.
 */
using Xunit;

public class WordCheckTests
{
	[Fact]
	public void ShippedDictionaryAcceptsWordsAndRejectsNonWords()
	{
		wordCheck.setLanguage("en");
		Assert.True(wordCheck.isWord("Swirl"));
		Assert.False(wordCheck.isWord("qzxv"));
	}
}
