/// <summary>
/// The best scores, highest first.
/// </summary>
public class HighScoreTable
{
    private int[] itsScores;

    public HighScoreTable(int theSize)
    {
        itsScores = new int[theSize];
    }

    public void ClearTable()
    {
        System.Array.Clear(itsScores);
    }

    /// <summary>
    /// A score that beats the lowest takes its rank, and the lowest drops out.
    /// </summary>
    public bool TestScore(int theScore)
    {
        int i = itsScores.Length - 1;
        bool theResult = itsScores[i] < theScore;

        if (theResult == true)
        {
            for (; (0 < i) && (itsScores[i - 1] < theScore); i--)
            {
                itsScores[i] = itsScores[i - 1];
            }

            itsScores[i] = theScore;
        }

        return theResult;
    }

    public int[] GetScores()
    {
        return itsScores;
    }

    /// <summary>
    /// theBits bits a score, lowest bit first; 8 scores at 17 bits fill 17 bytes.
    /// </summary>
    public byte[] MakeByteArrey(int theBits)
    {
        byte[] theArray = new byte[(itsScores.Length * theBits + 7) / 8];

        for (int i = 0; i < itsScores.Length * theBits; i++)
        {
            if (((itsScores[i / theBits] >> (i % theBits)) & 1) == 1)
            {
                theArray[i / 8] |= (byte)(1 << (i % 8));
            }
        }

        return theArray;
    }

    public void LoadByteArrey(byte[] theArray, int theBits)
    {
        ClearTable();

        for (int i = 0; i < itsScores.Length * theBits; i++)
        {
            if (((theArray[i / 8] >> (i % 8)) & 1) == 1)
            {
                itsScores[i / theBits] |= 1 << (i % theBits);
            }
        }
    }
}
