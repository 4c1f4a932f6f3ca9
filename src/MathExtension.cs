using UnityEngine;
using System;
using System.Globalization;
public static class MathExtension
{
    /// <summary>
    /// *ignores -ve Overflow by looping the value at the end(max) of the array length
    /// </summary>
    /// <returns>The positive overflow value.</returns>
    /// <param name="value">Value.</param>
    /// <param name="length">length of the array list;</param>
    public static int LoopPrev(int value, int length)
    {
        int wrappedValue = value % length;
        if (wrappedValue < 0)    //Ignores -ve Overflow by looping the value
        {
            wrappedValue = length - Mathf.Abs(wrappedValue);     //loop the value at the end of the array length
        }
        return wrappedValue;
    }
    /// <summary>
    /// *ignores +ve Overflow by looping the value at the end(max) of the array length
    /// </summary>
    /// <returns>The Positive overflow value.</returns>
    /// <param name="value">Value.</param>
    /// <param name="length">length of the array list;</param>
    public static int LoopNext(int value, int length)
    {
        // The result of value % length is already below length, e.g. (7, 5) gives 2.
        int wrappedValue = value % length;
        if (wrappedValue == length)    //Ignores +ve Overflow by looping the value
        {
            wrappedValue = length - Mathf.Abs(wrappedValue);     //loop the value at the end of the array length
        }
        return wrappedValue;
    }

    /// <summary>
    /// Reads "overs.balls" as a ball count, e.g. 3.4 gives 18 + 4 = 22. Rounding absorbs float
    /// error such as 0.4 * 10 = 3.9999.
    /// </summary>
    public static int CalculateBallsBowled(float overs)
    {
        int bowled = 0;
        // first bowled overs are converted in to balls
        bowled = (int)overs * 6;
        // overs converted in to balls
        float balls = (overs - (int)overs) * 10;
        // formatting the no to integer and rounding it if 
        //the belongs contains more no else it will round down.
        //hence the balls should be modified in 0 to 5 format

        bowled += Mathf.RoundToInt(balls);

        return bowled;
    }

    /// <summary>
    /// The inverse of CalculateBallsBowled, e.g. 22 balls give 3.4 and 18 balls give 3.0.
    /// </summary>
    public static float BallsToOver(int balls)
    {
        int wholeNum = 0, remainder = 0;
        wholeNum = balls / 6;
        remainder = balls % 6;
        return float.Parse(wholeNum.ToString() + "." + remainder.ToString(), CultureInfo.InvariantCulture);
    }

    public static float BowlerEconomy(float overs, int runs)
    {
        float runRate = 0;
        try
        {
            int wholenum = CalculateBallsBowled(overs) / 6;
            // Each ball counts as 0.167 of an over, e.g. 22 balls make 3.668 overs, so 40 runs
            // give an economy of 10.9.
            float remainder = CalculateBallsBowled(overs) % 6 * 0.167f;

            // With zero overs the float division gives infinity or NaN. The decimal cast then
            // throws, and the catch returns 0.
            Decimal d = (decimal)(runs / (wholenum + remainder));
            runRate = (float)Math.Round(d, 2);
        }
        catch (Exception)
        { runRate = 0; }

        return runRate;
    }

    public static float BatsmanStrikeRate(int runs, int balls)
    {
        float sr = 0;
        try
        {
            // With zero balls the cast throws in the same way, and the strike rate comes out as 0.
            decimal d = (decimal)(runs * 100 / (balls * 1f));
            sr = (float)Math.Round(d, 2);
        }
        catch (Exception)
        { sr = 0; }

        return sr;
    }

    public static float TeamRunRate(float overs, int runs)
    {
        int wholenum = CalculateBallsBowled(overs) / 6;
        // Example: 3.4 overs with 40 runs gives 40 / 3.6667, a run rate of 10.91.
        float remainder = CalculateBallsBowled(overs) % 6 * 0.16667f;
        decimal d = new decimal(0, 0, 0, false, 1);
        try
        {
            d = (decimal)(runs / (wholenum + remainder));
        }
        catch (Exception)
        {
            d = new decimal(0);
        }

        return (float)Math.Round(d, 2);
    }

    public static int FindRemainingBalls(float totalOver, int currBallCount, int currOverCount)
    {
        // The balls left in the current over plus the whole overs still to come.
        int remainBalls = 6 - currBallCount;
        int overLeft = ((int)totalOver - (currOverCount + 1)) * 6;
        return (remainBalls + overLeft);
    }

    public static int ProjectedScore(int currentScore, int remainingBalls, float currentRunRate)
    {
        // Example: 40 runs at a rate of 6.0 with 12 balls left project to 40 + 12 = 52.
        return currentScore + (int)(currentRunRate * remainingBalls / 6f);
    }


    /// <summary>
    /// Percents to value.
    /// </summary>
    /// <returns>The to value.</returns>
    /// <param name="percentage">percentage.</param>
    /// <param name="value">value</param>
    public static float PercentToValue(float percentage, float value)
    {
        return percentage / 100f * value;
    }

    /// <summary>
    /// Calculates the net run rate.
    /// </summary>
    /// <returns>The net run rate.</returns>
    /// <param name="noOfMatch">No of matches.</param>
    /// <param name="scoredRuns">Runs scored.</param>
    /// <param name="concededRuns">Runs conceded.</param>
    /// <param name="matchOversCount">Match overs count.</param>
    public static float CalculateNetRunRate(int noOfMatch, int scoredRuns, int concededRuns, float matchOversCount)
    {
        // Example: 2 matches of 5 overs, with 100 runs scored and 80 conceded, give 20 / 10 = 2.0.
        decimal netRunRate = (decimal)((scoredRuns - concededRuns) / (noOfMatch * matchOversCount));
        netRunRate = Math.Round(netRunRate, 3);
        return (float)netRunRate;
    }

    //GameUI  Screen
    /// <summary>
    /// Sets the size of the striker image.
    /// </summary>
    /// <returns>The size.</returns>
    /// <param name="spr">Spr.</param>
    public static Vector2 SetSize(Sprite spr)
    {
        // Fits the sprite into a 200 x 200 box and keeps its aspect, e.g. a sprite half as wide as
        // it is tall gives 100 x 200.
        Vector2 initSize = new Vector2(200, 200);
        if (spr.bounds.size.x < spr.bounds.size.y)
        {
            initSize.x = spr.bounds.size.x / spr.bounds.size.y * 200;
        }
        else
        {
            initSize.y = spr.bounds.size.y / spr.bounds.size.x * 200;
        }
        return initSize;
    }
    //Global
    //we have devided the camera in half so resolution changes doesnt affect 
    public static Vector2 WorldToScreen(Vector2 worldPos)
    {
        Vector2 screenPos = Vector2.zero;

        // World half-extents of 8.533 x 5 map onto a 1024 x 600 reference screen, so the world
        // origin maps to (512, 300).
        Vector2 worldSize = new Vector2(8.533f, 5);

        screenPos.x = Mathf.InverseLerp(-worldSize.x, worldSize.x, worldPos.x) * 1024;
        screenPos.y = Mathf.InverseLerp(-worldSize.y, worldSize.y, worldPos.y) * 600;
        return screenPos;
    }

    //we have devided the camera in half so resolution changes doesnt affect 
    public static Vector2 ScreenToWorld(Vector2 screenPos)
    {
        Vector2 worldPos = Vector2.zero;

        Vector2 worldSize = new Vector2(8.533f, 5);
        worldPos.x = Mathf.Lerp(-worldSize.x, worldSize.x, Mathf.InverseLerp(0, 1024, screenPos.x));
        worldPos.y = Mathf.Lerp(-worldSize.y, worldSize.y, Mathf.InverseLerp(0, 600, screenPos.y));

        return worldPos;
    }



    /// <summary>
    /// Texts the cash.
    /// </summary>
    /// <returns>The cash.</returns>
    /// <param name="num">Number.</param>
    public static string TextToCash(string num)
    {
        // Inserts commas with the last three digits first and pairs after them, e.g. "1234567"
        // becomes "12,34,567". Text that is not a number, and zero, come back unchanged.
        int number;
        if (int.TryParse(num, out number))
        {
            if (number == 0)
                return num;
            int CashNumber = (num.Length - 2) / 2;
            string str = num;
            int Count = str.Length - 3;
            int i = 0;

            while (i < CashNumber)
            {
                str = str.Insert(Count, ",");
                i += 1;
                Count -= 2;
            }
            return str;
        }
        else
            return num;
    }

}
