/*
 * Keeps running tournament run totals per player. TeamTopFourRunsScoredPlayerS fills a four-slot
 * score array and an id list from a squad file, in the shape SetTopFourBatsmanRuns takes. That
 * method loads the high-score file, adds each score to the matching record or appends a new one,
 * and saves the file back.
 */
using System.Collections.Generic;
using System.Linq;

using System.IO;

public class TournamentDetailsUpdate
{
    TourPlayerHighScoreListData tourPlayerHighScoreListData;

    SquadListData squadListData;

    public void SetTopFourBatsmanRuns(int[] batsmanScore, string highscorePath, List<int> batsManId)
    {
        tourPlayerHighScoreListData = new TourPlayerHighScoreListData();

        tourPlayerHighScoreListData = tourPlayerHighScoreListData.Load(highscorePath);

        // UPDATE RUNS
        UpdateTopBatsmanScore(batsmanScore, batsManId);

        // Save details
        tourPlayerHighScoreListData.Save(highscorePath);
    }

    /// <summary>
    /// Pairs topBatsmans[i] with batsmanList[i], so the id list needs at least as many entries.
    /// Example: id 7 holding 120 runs plus 35 becomes 155, and an unseen id gets a new record of
    /// 35.
    /// </summary>
    void UpdateTopBatsmanScore(int[] topBatsmans, List<int> batsmanList)
    {
        List<TourPlayerHighScore> list = tourPlayerHighScoreListData.playersHighScoreList.ToList();

        for (int i = 0; i < topBatsmans.Length; i++)
        {
            bool recordFound = false;

            for (int j = 0; j < list.Count; j++)
            {
                if (batsmanList[i] == list[j].id)
                {
                    list[j].runs += topBatsmans[i];
                    recordFound = true;
                    break;
                }
            }

            if (!recordFound)
            {
                TourPlayerHighScore tp = new TourPlayerHighScore();
                tp.id = batsmanList[i];
                tp.runs = topBatsmans[i];
                list.Add(tp);
            }
        }

        tourPlayerHighScoreListData.playersHighScoreList = list.ToArray();
    }

    public void TeamTopFourRunsScoredPlayerS(string squadPath, int[] batsmanScore, List<int> batsmanID)
    {
        // The squad file is read only on the first call, and later calls reuse that data whatever
        // path is passed. A missing file leaves an empty SquadListData.
        if (squadListData == null)
        {
            squadListData = new SquadListData();
            if (File.Exists(squadPath))
                squadListData = squadListData.Load(squadPath);
        }

        // Takes the first Length - 11 entries, so with 15 entries that is the first 4. At least
        // four are needed for the loop below.
        int totPlayer = squadListData.squadPlayersList.Length - 11;

        // Get Playing 11
        List<SquadPlayer> squadList = new List<SquadPlayer>();
        for (int i = 0; i < totPlayer; i++)
        {
            squadList.Add(squadListData.squadPlayersList[i]);
        }

        // Sort list
        squadList = squadList.OrderByDescending(SquadPlayer => SquadPlayer.runScored).ToList();

        // Get Top 4
        for (int i = 0; i < 4; i++)
        {
            batsmanID.Add(squadList[i].id);
            batsmanScore[i] = squadList[i].runScored;
        }
    }
}
