/*
 * Holds one race's betting state in static fields and derives its odds, tips and finishing order
 * from the race data in RunV. Per-horse arrays are 1-based with slot 0 unused, and quinella pairs
 * are used only at [i, j] with i < j. InitBetting clears everything and calls CalDefaultWin, which
 * weights each horse, turns the weights into payouts, draws the first two finishers and the tips,
 * and writes distances and order into RunV. WinBet and QBet add stakes and rebuild gBetCredits.
 * SortPrediction writes into the shared RunV.gRacPrediction, so each call replaces the previous
 * order.
 */
using System;
using UnityEngine;

[Serializable]
public class BetF : MonoBehaviour
{
    [NonSerialized]
    public static int gBetOpen;
    [NonSerialized]
    public static float gBetTotalWin;
    [NonSerialized]
    public static float gBetTotalQ;
    /// <summary>
    /// Floors for the rounded win and quinella payouts; any computed payout below them is raised to
    /// them.
    /// </summary>
    [NonSerialized]
    public static float gBetMinWin;
    [NonSerialized]
    public static float gBetMinQ;
    /// <summary>
    /// Horse with the lowest win payout, found by InitBetting; on ties the lower horse number is
    /// kept.
    /// </summary>
    [NonSerialized]
    public static int gBetWinHot;
    /// <summary>
    /// Pair with the lowest quinella payout; the lower horse number is kept in gBetQ1Hot.
    /// </summary>
    [NonSerialized]
    public static int gBetQ1Hot;
    [NonSerialized]
    public static int gBetQ2Hot;
    [NonSerialized]
    public static int gBetNoofWin;
    /// <summary>
    /// Percentage held back from each payout pool; InitBetting sets 15, so the pools keep 85
    /// percent of the weight total.
    /// </summary>
    [NonSerialized]
    public static int gBetPer;
    /// <summary>
    /// Sum of all win and quinella stakes, rebuilt from scratch by CalNoofBetCredits after each
    /// change.
    /// </summary>
    [NonSerialized]
    public static float gBetCredits;
    [NonSerialized]
    public static float[] gBetWinPay = new float[RunV.gNoofRacingHorse + 1];
    [NonSerialized]
    public static float[] gBetWinBet = new float[RunV.gNoofRacingHorse + 1];
    [NonSerialized]
    public static float[] gBetWin = new float[RunV.gNoofRacingHorse + 1];
    /// <summary>
    /// Quinella tables are read and written only at [i, j] with i &lt; j; the lower triangle and
    /// row and column 0 stay unused.
    /// </summary>
    [NonSerialized]
    public static float[,] gBetQPay = new float[RunV.gNoofRacingHorse + 1, RunV.gNoofRacingHorse + 1];
    [NonSerialized]
    public static float[,] gBetQBet = new float[RunV.gNoofRacingHorse + 1, RunV.gNoofRacingHorse + 1];
    [NonSerialized]
    public static float[,] gBetQ = new float[RunV.gNoofRacingHorse + 1, RunV.gNoofRacingHorse + 1];
    /// <summary>
    /// Per-horse popularity weight built by CalDefaultWin and rescaled so the weights add up to
    /// about 600.
    /// </summary>
    [NonSerialized]
    public static float[] gRacUserBetBase = new float[RunV.gNoofRacingHorse + 1];
    /// <summary>
    /// First and second finishers chosen in advance by CalDefaultWin; the rest of the result is
    /// built around them.
    /// </summary>
    [NonSerialized]
    public static int gFirstHorseNo;
    [NonSerialized]
    public static int gSecondHorseNo;
    [NonSerialized]
    public static int gThirdHorseNo;

    public static void InitBetting()
    {
        int i;
        int j;
        int k;
        int m;

        gBetPer = 15;
        gBetTotalWin = 0;
        gBetTotalQ = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            gBetWinPay[i] = 0;
            gBetWinBet[i] = 0;
            gBetWin[i] = 0;
            for (j = 1; j <= RunV.gNoofRacingHorse; j++)
            {
                gBetQPay[i, j] = 0;
                gBetQBet[i, j] = 0;
                gBetQ[i, j] = 0;
            }
        }
        gBetNoofWin = 0;
        // This runs after the stakes are zeroed, so gBetCredits starts at 0.
        CalNoofBetCredits();
        CalDefaultWin();
        // Reorders RunV.gRacPrediction by ascending win payout and replaces the finishing order
        // that CalDefaultWin left there; the AI winner arrays were already copied from that order.
        SortPrediction(gBetWinPay, true, RunV.gNoofRacingHorse);
        gBetWinHot = 1;
        // Strict > keeps the first horse on ties, e.g. payouts 3.2, 2.1, 2.1 give horse 2.
        for (k = 1; k <= RunV.gNoofRacingHorse; k++)
        {
            if (gBetWinPay[gBetWinHot] > gBetWinPay[k])
            {
                gBetWinHot = k;
            }
        }
        gBetQ1Hot = 1;
        gBetQ2Hot = 2;
        // Scans the upper triangle, starting from pair (1, 2), for the lowest quinella payout and
        // keeps the earliest pair on ties.
        for (j = 1; j <= RunV.gNoofRacingHorse - 1; j++)
        {
            for (m = j + 1; m <= RunV.gNoofRacingHorse; m++)
            {
                if (gBetQPay[gBetQ1Hot, gBetQ2Hot] > gBetQPay[j, m])
                {
                    gBetQ1Hot = j;
                    gBetQ2Hot = m;
                }
            }
        }
    }

    /// <summary>
    /// Zeroes only the player's stakes and their totals; payouts, tips and the drawn result stay as
    /// they are.
    /// </summary>
    public static void ClearBet()
    {
        int j;
        int k;
        gBetTotalWin = 0;
        gBetTotalQ = 0;
        for (j = 1; j <= RunV.gNoofRacingHorse; j++)
            gBetWinBet[j] = 0;
        for (j = 1; j <= RunV.gNoofRacingHorse - 1; j++)
        {
            for (k = j + 1; k <= RunV.gNoofRacingHorse; k++)
                gBetQBet[j, k] = 0;
        }
    }

    /// <summary>
    /// Returns 0 when the stake is added, 1 when the stake alone exceeds RunV.gCredits, and 2 when
    /// the horse's total would pass 99; on 1 or 2 nothing changes. E.g. 95 already on a horse plus
    /// 5 gives 100, so 2 is returned.
    /// </summary>
    public static int WinBet(int lHorseNo, int lBetCredits)
    {
        int lBetErrMsg;
        lBetErrMsg = 0;
        if (lBetCredits > RunV.gCredits)
            lBetErrMsg = 1;
        else if (gBetWinBet[lHorseNo] + lBetCredits > 99)
            lBetErrMsg = 2;
        else
        {
            gBetWinBet[lHorseNo] = gBetWinBet[lHorseNo] + lBetCredits;
            gBetTotalWin = gBetTotalWin + lBetCredits;
            CalNoofBetCredits();
        }
        return lBetErrMsg;
    }

    /// <summary>
    /// Uses the same codes and the same 99 cap as WinBet, for one pair. Callers must pass the lower
    /// horse number first, because CalNoofBetCredits and ClearBet only visit [i, j] with i &lt; j.
    /// </summary>
    public static int QBet(int lHorseNo1, int lHorseNo2, int lBetCredits)
    {
        int lBetErrMsg;
        lBetErrMsg = 0;
        if (lBetCredits > RunV.gCredits)
            lBetErrMsg = 1;
        else if (gBetQBet[lHorseNo1, lHorseNo2] + lBetCredits > 99)
            lBetErrMsg = 2;
        else
        {
            gBetQBet[lHorseNo1, lHorseNo2] = gBetQBet[lHorseNo1, lHorseNo2] + lBetCredits;
            gBetTotalQ = gBetTotalQ + lBetCredits;
            CalNoofBetCredits();
        }
        return lBetErrMsg;
    }

    /// <summary>
    /// Rebuilds the stake total by summing every win slot and every upper-triangle quinella slot,
    /// so the total is correct whatever changed.
    /// </summary>
    public static void CalNoofBetCredits()
    {
        int i;
        int j;
        gBetCredits = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
            gBetCredits = gBetCredits + gBetWinBet[i];
        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
                gBetCredits = gBetCredits + gBetQBet[i, j];
        }
    }

    /// <summary>
    /// Decides odds and result in one pass: it builds per-horse weights from RunV race data and
    /// derives win and quinella payouts from them. It then makes a weighted draw of the first two
    /// finishers, draws four tips, and writes finishing distances and order back to RunV. Because
    /// of the Random.value draws, each call gives a new result.
    /// </summary>
    public static void CalDefaultWin()
    {
        float lAllWinCredit;
        int h;
        int i;
        int j;
        float[] lTempUserBet = new float[RunV.gNoofRacingHorse + 1];
        float[,] lTempTwoUserBet = new float[RunV.gNoofRacingHorse + 1, RunV.gNoofRacingHorse + 1];
        float lTotalUserBet;
        float lTemp;
        float lTemp2;
        int lThirdHorseNo;
        long lTemp3;
        int lFrontCtr;
        int lBackCtr;
        float lMaxValue;
        int[] lNoofMethod = new int[5];

        // The win pool is 600 less the gBetPer cut: 600 * 85 / 100 = 510 with the default of 15.
        lAllWinCredit = 600;
        lAllWinCredit = lAllWinCredit * (100 - gBetPer) / 100;
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
        {
            gRacUserBetBase[h] = 100;
            // Each horse starts at 100 and loses 10 per point of speed below 988 and 2 per point
            // of power below 371; e.g. speed 980 and power 361 give 100 - 80 - 20 = 0.
            gRacUserBetBase[h] = gRacUserBetBase[h] - (988 - RunV.gRacTempSpeed[h]) * 10;
            gRacUserBetBase[h] = gRacUserBetBase[h] - (371 - RunV.gRacTempPower[h]) * 2;
            // Ground and weather adjustments follow; weather 1 favours running methods 1 and 2,
            // and weather 3 favours methods 3 and 4.
            if (RunV.gRacLand == 1)
                gRacUserBetBase[h] = gRacUserBetBase[h] + RunV.gRacHORGreen[h] * 30;
            if (RunV.gRacLand == 3)
                gRacUserBetBase[h] = gRacUserBetBase[h] - (4 - RunV.gRacHORDirt[h]) * 10;
            if (RunV.gRacWeather == 1)
            {
                if (RunV.gRacHORRunningMethod[h] <= 2)
                    gRacUserBetBase[h] = gRacUserBetBase[h] + 20;
            }
            else if (RunV.gRacWeather == 2)
                gRacUserBetBase[h] = gRacUserBetBase[h] - (3 - RunV.gRacHORRain[h]) * 5;
            else if (RunV.gRacWeather == 3)
            {
                gRacUserBetBase[h] = gRacUserBetBase[h] - (3 - RunV.gRacHORRain[h]) * 10;
                if (RunV.gRacHORRunningMethod[h] >= 3)
                    gRacUserBetBase[h] = gRacUserBetBase[h] + 20;
            }
            // A race distance outside the horse's range costs 5 per 200 below its minimum or 10
            // per 200 above its maximum.
            if (RunV.gRacHORMinDistance[h] > RunV.gRacDistance)
                gRacUserBetBase[h] = gRacUserBetBase[h] - 5 * ((RunV.gRacHORMinDistance[h] - RunV.gRacDistance) / 200);
            else if (RunV.gRacHORMaxDistance[h] < RunV.gRacDistance)
                gRacUserBetBase[h] = gRacUserBetBase[h] - 10 * ((RunV.gRacDistance - RunV.gRacHORMaxDistance[h]) / 200);
            if (RunV.gRacUserLOCDesc1[h] == RunV.gRacHORLocation[h])
                gRacUserBetBase[h] = gRacUserBetBase[h] + 30;
            // Condition adds a random bonus and then scales the weight, from no scaling for 1 down
            // to 0.2 for 5; other values leave the weight as it is.
            switch (RunV.gRacHORCondition[h])
            {
                case 1:
                    gRacUserBetBase[h] = gRacUserBetBase[h] + Mathf.Floor(UnityEngine.Random.value * 100);
                    break;
                case 2:
                    gRacUserBetBase[h] = gRacUserBetBase[h] + Mathf.Floor(UnityEngine.Random.value * 100);
                    gRacUserBetBase[h] = gRacUserBetBase[h] * 0.8f;
                    break;
                case 3:
                    gRacUserBetBase[h] = gRacUserBetBase[h] + Mathf.Floor(UnityEngine.Random.value * 80);
                    gRacUserBetBase[h] = gRacUserBetBase[h] * 0.6f;
                    break;
                case 4:
                    gRacUserBetBase[h] = gRacUserBetBase[h] + Mathf.Floor(UnityEngine.Random.value * 60);
                    gRacUserBetBase[h] = gRacUserBetBase[h] * 0.4f;
                    break;
                case 5:
                    gRacUserBetBase[h] = gRacUserBetBase[h] + Mathf.Floor(UnityEngine.Random.value * 40);
                    gRacUserBetBase[h] = gRacUserBetBase[h] * 0.2f;
                    break;
            }
            // Any weight at or below 0 becomes a random 1 to 5, so every horse keeps a positive
            // share before normalising.
            if (gRacUserBetBase[h] <= 0)
                gRacUserBetBase[h] = Mathf.Floor(UnityEngine.Random.value * 5) + 1;
        }
        lTotalUserBet = 0;
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
            lTotalUserBet = (int)(lTotalUserBet + gRacUserBetBase[h]);
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
            gRacUserBetBase[h] = gRacUserBetBase[h] / lTotalUserBet * 600;
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
        {
            // A zero weight is replaced by 1 so that its payout division is never by zero.
            if (gRacUserBetBase[h] == 0)
                lTempUserBet[h] = 1;
            else
                lTempUserBet[h] = gRacUserBetBase[h];
        }
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
            gBetWinPay[h] = RoundWinPay(lAllWinCredit / lTempUserBet[h]);
        // Win payouts are already fixed, so the counts and the +20 below change only the weights
        // used for quinella, the result draw and the tips.
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
        {
            switch (RunV.gRacHORRunningMethod[h])
            {
                case 1: lNoofMethod[1] = lNoofMethod[1] + 1; break;
                case 2: lNoofMethod[2] = lNoofMethod[2] + 1; break;
                case 3: lNoofMethod[3] = lNoofMethod[3] + 1; break;
                case 4: lNoofMethod[4] = lNoofMethod[4] + 1; break;
            }
        }
        // When exactly one horse uses method 1 or 2, that horse gets +20; otherwise, when exactly
        // two use method 3 or 4, both of those get +20.
        if (lNoofMethod[1] + lNoofMethod[2] == 1)
        {
            for (h = 1; h <= RunV.gNoofRacingHorse; h++)
            {
                if (RunV.gRacHORRunningMethod[h] <= 2)
                    lTempUserBet[h] = lTempUserBet[h] + 20;
            }
        }
        else if (lNoofMethod[3] + lNoofMethod[4] == 2)
        {
            for (h = 1; h <= RunV.gNoofRacingHorse; h++)
            {
                if (RunV.gRacHORRunningMethod[h] >= 3)
                    lTempUserBet[h] = lTempUserBet[h] + 20;
            }
        }
        lTotalUserBet = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                if (i != j)
                {
                    // A pair's weight is the product of the two horse weights less a random 0 to
                    // 9, replaced by a random 1 to 5 if that leaves it at or below 0.
                    lTempTwoUserBet[i, j] = lTempUserBet[i] * lTempUserBet[j] - Mathf.Floor(UnityEngine.Random.value * 10);
                    if (lTempTwoUserBet[i, j] <= 0)
                        lTempTwoUserBet[i, j] = Mathf.Floor(UnityEngine.Random.value * 5) + 1;
                    lTotalUserBet = lTotalUserBet + lTempTwoUserBet[i, j];
                }
            }
        }
        // The quinella pool is the pair-weight total less the gBetPer cut.
        lAllWinCredit = lTotalUserBet * (100 - gBetPer) / 100;
        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                if (i != j)
                    gBetQPay[i, j] = RoundQPay(lAllWinCredit / (lTempTwoUserBet[i, j] / lTotalUserBet * lTotalUserBet));
            }
        }
        // Roulette draw over the pairs in scan order: a random point below the total lands in one
        // pair's cumulative span, so each pair's chance of finishing first and second is
        // proportional to its weight.
        lTemp2 = UnityEngine.Random.value * lTotalUserBet;
        lTemp = 0;
        lFrontCtr = 0;
        lBackCtr = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                lTemp = lTemp + lTempTwoUserBet[i, j];
                if (lTemp >= lTemp2)
                {
                    lFrontCtr = i;
                    lBackCtr = j;
                    break;
                }
            }
            // The inner break leaves only the inner loop, so this check stops the outer scan once
            // a pair is set.
            if (lFrontCtr > 0 && lBackCtr > 0)
            {
                break;
            }
        }
        // Orders the chosen pair by a draw from 1 to the sum of both weights: weights 100 and 50
        // draw from 1 to 150, and a draw of 1 to 100 puts the lower-numbered horse first, a
        // two-in-three chance.
        lTemp3 = (long)(lTempUserBet[lFrontCtr] + lTempUserBet[lBackCtr]);
        lTemp2 = (long)(Mathf.Floor(UnityEngine.Random.value * lTemp3) + 1);
        if (lTemp2 <= lTempUserBet[lFrontCtr])
        {
            gFirstHorseNo = lFrontCtr;
            gSecondHorseNo = lBackCtr;
        }
        else
        {
            gFirstHorseNo = lBackCtr;
            gSecondHorseNo = lFrontCtr;
        }
        // Four tips, each drawn independently from the same weights.
        getTip(1, lTempUserBet);
        getTip(2, lTempUserBet);
        getTip(3, lTempUserBet);
        getTip(4, lTempUserBet);
        // Every horse gets a random distance from 0 down to -999.
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
            RunV.gRacHORWinDistance[h] = Mathf.Floor(UnityEngine.Random.value * 1000) * -1;
        // Third place goes to the remaining horse with the greatest random distance.
        lThirdHorseNo = 0;
        lMaxValue = -10000;
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
        {
            if (h != gFirstHorseNo && h != gSecondHorseNo && RunV.gRacHORWinDistance[h] > lMaxValue)
            {
                lMaxValue = RunV.gRacHORWinDistance[h];
                lThirdHorseNo = h;
            }
        }
        {
            // Second is put ahead of third by a margin that grows with its weight lead: a lead of
            // 35 gives 100 plus a random 0 to 49, and a second weaker than third gets 50.
            float distDiff = lTempUserBet[gSecondHorseNo] - lTempUserBet[lThirdHorseNo];
            float bonus;
            if (lTempUserBet[gSecondHorseNo] < lTempUserBet[lThirdHorseNo])
                bonus = 50;
            else if (distDiff >= 50)
                bonus = 300;
            else if (distDiff >= 40)
                bonus = 200;
            else if (distDiff >= 30)
                bonus = 100;
            else if (distDiff >= 20)
                bonus = 50;
            else if (distDiff >= 10)
                bonus = 40;
            else
                bonus = 25;
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lThirdHorseNo] + (bonus + Mathf.Floor(UnityEngine.Random.value * 50));
        }
        {
            // The same rule puts first ahead of second, so the order first, second, third and then
            // the rest holds.
            float distDiff = lTempUserBet[gFirstHorseNo] - lTempUserBet[gSecondHorseNo];
            float bonus;
            if (lTempUserBet[gFirstHorseNo] < lTempUserBet[gSecondHorseNo])
                bonus = 50;
            else if (distDiff >= 50)
                bonus = 300;
            else if (distDiff >= 40)
                bonus = 200;
            else if (distDiff >= 30)
                bonus = 100;
            else if (distDiff >= 20)
                bonus = 50;
            else if (distDiff >= 10)
                bonus = 40;
            else
                bonus = 25;
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (bonus + Mathf.Floor(UnityEngine.Random.value * 50));
        }
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
        {
            // AI start points are set to RunV.gRacLastDistance[1] less a random 0 to 10000, and
            // the winner tables are cleared before being refilled below.
            RunV.gRacRunAIWinnerStart[h] = RunV.gRacLastDistance[1] - Mathf.Floor(UnityEngine.Random.value * 10001);
            RunV.gRacRunAIWinner[h] = 0;
            RunV.gRacRunAIWinnerDis[h] = 0;
            RunV.gRacRunAIWinnerTempDis[h] = 0;
        }
        // Sorts the distances in descending order, so RunV.gRacPrediction[1] is the first
        // finisher.
        SortPrediction(RunV.gRacHORWinDistance, false, RunV.gNoofRacingHorse);
        // Shifts all distances so the winner's becomes 0 and the rest become negative gaps; e.g.
        // winner -200 and another -500 become 0 and -300.
        if (RunV.gRacHORWinDistance[gFirstHorseNo] != 0)
        {
            float lFirstWinDistance;
            lFirstWinDistance = RunV.gRacHORWinDistance[gFirstHorseNo];
            for (h = 1; h <= RunV.gNoofRacingHorse; h++)
                RunV.gRacHORWinDistance[RunV.gRacPrediction[h]] = RunV.gRacHORWinDistance[RunV.gRacPrediction[h]] - lFirstWinDistance;
        }
        // Copies the finishing order and the gaps into the AI winner tables, with slot h holding
        // the h-th finisher.
        for (h = 1; h <= RunV.gNoofRacingHorse; h++)
        {
            RunV.gRacRunAIWinner[h] = RunV.gRacPrediction[h];
            RunV.gRacRunAIWinnerDis[h] = RunV.gRacHORWinDistance[RunV.gRacPrediction[h]];
            RunV.gRacRunAIWinnerTempDis[h] = RunV.gRacRunAIWinnerDis[h];
        }
    }

    /// <summary>
    /// Draws up to four different horses with chance proportional to lUserBet and writes their
    /// ranks 1 to 4 into tip table lTipNo; any other lTipNo draws but stores nothing.
    /// </summary>
    public static void getTip(int lTipNo, float[] lUserBet)
    {
        long lTotalCount;
        int i;
        int k;
        long lDraw;
        long lSum;
        int lHorseNo1 = 0;
        int lHorseNo2;
        int lHorseNo3 = 0;
        int lHorseNo4 = 0;
        lTotalCount = 0;
        // The weight total is truncated to a whole number; each draw picks 1 to that total and
        // walks the cumulative sums.
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
            lTotalCount = (long)(lTotalCount + lUserBet[i]);
        lDraw = (long)(Mathf.Floor(UnityEngine.Random.value * lTotalCount) + 1);
        lSum = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            lSum = (long)(lSum + lUserBet[i]);
            if (lSum >= lDraw)
            {
                lHorseNo1 = i;
                break;
            }
        }
        lHorseNo2 = 0;
        // Up to 20 redraws look for a horse other than the first; if every draw hits the first
        // horse, the second stays 0.
        for (k = 1; k <= 20; k++)
        {
            lDraw = (long)(Mathf.Floor(UnityEngine.Random.value * lTotalCount) + 1);
            lSum = 0;
            for (i = 1; i <= RunV.gNoofRacingHorse; i++)
            {
                lSum = (long)(lSum + lUserBet[i]);
                if (lSum >= lDraw)
                {
                    if (i != lHorseNo1)
                        lHorseNo2 = i;
                    break;
                }
            }
            if (lHorseNo2 > 0)
            {
                break;
            }
        }
        // A third pick is tried only on a one-in-three chance, with up to 50 redraws, and the
        // fourth is tried the same way; otherwise each stays 0.
        if (Mathf.Floor(UnityEngine.Random.value * 3) == 1)
        {
            lHorseNo3 = 0;
            for (k = 1; k <= 50; k++)
            {
                lDraw = (long)(Mathf.Floor(UnityEngine.Random.value * lTotalCount) + 1);
                lSum = 0;
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    lSum = (long)(lSum + lUserBet[i]);
                    if (lSum >= lDraw)
                    {
                        if (i != lHorseNo1 && i != lHorseNo2)
                            lHorseNo3 = i;
                        break;
                    }
                }
                if (lHorseNo3 > 0)
                {
                    break;
                }
            }
        }
        if (Mathf.Floor(UnityEngine.Random.value * 3) == 1)
        {
            lHorseNo4 = 0;
            for (k = 1; k <= 50; k++)
            {
                lDraw = (long)(Mathf.Floor(UnityEngine.Random.value * lTotalCount) + 1);
                lSum = 0;
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    lSum = (long)(lSum + lUserBet[i]);
                    if (lSum >= lDraw)
                    {
                        if (i != lHorseNo1 && i != lHorseNo2 && i != lHorseNo3)
                            lHorseNo4 = i;
                        break;
                    }
                }
                if (lHorseNo4 > 0)
                {
                    break;
                }
            }
        }
        switch (lTipNo)
        {
            // The table is cleared and the ranks are written; a pick left at 0 writes its rank
            // into the unused slot 0, so only drawn horses carry a tip.
            case 1:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                    RunV.gRacHORTip1[i] = 0;
                RunV.gRacHORTip1[lHorseNo1] = 1;
                RunV.gRacHORTip1[lHorseNo2] = 2;
                RunV.gRacHORTip1[lHorseNo3] = 3;
                RunV.gRacHORTip1[lHorseNo4] = 4;
                break;
            case 2:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                    RunV.gRacHORTip2[i] = 0;
                RunV.gRacHORTip2[lHorseNo1] = 1;
                RunV.gRacHORTip2[lHorseNo2] = 2;
                RunV.gRacHORTip2[lHorseNo3] = 3;
                RunV.gRacHORTip2[lHorseNo4] = 4;
                break;
            case 3:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                    RunV.gRacHORTip3[i] = 0;
                RunV.gRacHORTip3[lHorseNo1] = 1;
                RunV.gRacHORTip3[lHorseNo2] = 2;
                RunV.gRacHORTip3[lHorseNo3] = 3;
                RunV.gRacHORTip3[lHorseNo4] = 4;
                break;
            case 4:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                    RunV.gRacHORTip4[i] = 0;
                RunV.gRacHORTip4[lHorseNo1] = 1;
                RunV.gRacHORTip4[lHorseNo2] = 2;
                RunV.gRacHORTip4[lHorseNo3] = 3;
                RunV.gRacHORTip4[lHorseNo4] = 4;
                break;
        }
    }

    /// <summary>
    /// Bubble-sorts horse numbers, not values: RunV.gRacPrediction[1..lNoofSort] ends up listing
    /// the indexes of lSortArray in ascending value order when lFrLowToHigh is true and in
    /// descending order otherwise; lSortArray itself is not changed.
    /// </summary>
    public static void SortPrediction(float[] lSortArray, bool lFrLowToHigh, int lNoofSort)
    {
        int h;
        int k;
        int p;

        for (h = 1; h <= lNoofSort; h++)
            RunV.gRacPrediction[h] = h;
        for (h = 1; h <= lNoofSort; h++)
        {
            for (k = 1; k <= lNoofSort - h; k++)
            {
                // Swaps happen only on strict inequality, so equal values keep the lower horse
                // number first.
                if (lFrLowToHigh == true)
                {
                    if (lSortArray[RunV.gRacPrediction[k]] > lSortArray[RunV.gRacPrediction[k + 1]])
                    {
                        p = RunV.gRacPrediction[k + 1];
                        RunV.gRacPrediction[k + 1] = RunV.gRacPrediction[k];
                        RunV.gRacPrediction[k] = p;
                    }
                }
                else
                {
                    if (lSortArray[RunV.gRacPrediction[k]] < lSortArray[RunV.gRacPrediction[k + 1]])
                    {
                        p = RunV.gRacPrediction[k + 1];
                        RunV.gRacPrediction[k + 1] = RunV.gRacPrediction[k];
                        RunV.gRacPrediction[k] = p;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Payouts below gBetMinWin are raised to it; those under 1.1 go to PubF.Round with 2, those
    /// from 1.1 to 9.99 with 1, and anything larger is floored, e.g. 12.7 becomes 12.
    /// </summary>
    public static float RoundWinPay(float lWinPay)
    {
        float lRtn;
        if (lWinPay < gBetMinWin)
            lRtn = gBetMinWin;
        else if (lWinPay < 1.1f)
            lRtn = PubF.Round(lWinPay, 2);
        else if (lWinPay >= 1.1f && lWinPay <= 9.99f)
            lRtn = PubF.Round(lWinPay, 1);
        else
            lRtn = Mathf.Floor(lWinPay);
        return lRtn;
    }

    /// <summary>
    /// Uses the same banding as RoundWinPay, with gBetMinQ as the floor.
    /// </summary>
    public static float RoundQPay(float lQPay)
    {
        float lRtn;
        if (lQPay < gBetMinQ)
            lRtn = gBetMinQ;
        else if (lQPay < 1.1f)
            lRtn = PubF.Round(lQPay, 2);
        else if (lQPay >= 1.1f && lQPay <= 9.99f)
            lRtn = PubF.Round(lQPay, 1);
        else
            lRtn = Mathf.Floor(lQPay);
        return lRtn;
    }
}
