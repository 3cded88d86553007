/*
 * Fills an eight-entry table to check ranking and eviction, then packs it into 17 bytes and loads
 * those into a second table to compare.
 */
using Xunit;

public class HighScoreTableTests
{
    [Fact]
    public void ScoresRankAndPackInto17Bytes()
    {
        HighScoreTable theTable = new HighScoreTable(8);
        HighScoreTable theLoaded = new HighScoreTable(8);

        theTable.ClearTable();
        Assert.True(theTable.TestScore(300));
        Assert.True(theTable.TestScore(100000));
        Assert.True(theTable.TestScore(200));
        Assert.Equal(new[] { 100000, 300, 200, 0, 0, 0, 0, 0 }, theTable.GetScores());

        for (int i = 0; i < 5; i++)
        {
            Assert.True(theTable.TestScore(50 + i));
        }

        // Scores 50 to 54 took the last five zeros, leaving 50 lowest; a second 50 only ties it
        // and is refused, while 131071 goes first and drops 50.
        Assert.False(theTable.TestScore(50));
        Assert.True(theTable.TestScore(131071));
        Assert.Equal(new[] { 131071, 100000, 300, 200, 54, 53, 52, 51 }, theTable.GetScores());

        byte[] theBytes = theTable.MakeByteArrey(17);
        Assert.Equal(17, theBytes.Length);
        theLoaded.LoadByteArrey(theBytes, 17);
        Assert.Equal(theTable.GetScores(), theLoaded.GetScores());
    }
}
