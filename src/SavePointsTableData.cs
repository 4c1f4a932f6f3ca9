/*
 * Records one finished match in a saved tournament points table. SaveData reloads the table from
 * the given path, updates the row whose team name matches, and writes the whole table back to the
 * same path.
 */
using System;
using UnityEngine;
public class SavePointsTableData{

	TourPointTableListData tourPointsListData;
	public SavePointsTableData()
	{

	}
	/// <summary>
	/// Each call adds exactly one match to the team's history and increases its played count by
	/// one, so calling it twice for the same match counts that match twice.
	/// </summary>
	public void SaveData(string teamName, string oppTeamName, string result, int scoredRuns, int concededRuns, string path){

		LoadPointsTableListData (path);
		int battingScore=0,bowlingScore = 0;
		for (int i = 0; i < tourPointsListData.pointsTableList.Length; ++i)
		{
			if (tourPointsListData.pointsTableList [i].teamName.Equals (teamName)) {
				// The new result goes into the slot at the current played count. For example, a
				// team with 2 matches already played gets slot 2, and then its count becomes 3.
				tourPointsListData.pointsTableList [i].oppTeams [tourPointsListData.pointsTableList [i].matchPlayed].oppTeamName = oppTeamName;
				tourPointsListData.pointsTableList [i].oppTeams [tourPointsListData.pointsTableList [i].matchPlayed].oppTeamScore = concededRuns;
				tourPointsListData.pointsTableList [i].oppTeams [tourPointsListData.pointsTableList [i].matchPlayed].teamScore = scoredRuns;
				tourPointsListData.pointsTableList [i].matchPlayed += 1;
				// Net run rate is recomputed from the totals of every match played, not just the
				// latest one.
				for (int j = 0; j < tourPointsListData.pointsTableList [i].matchPlayed; ++j)
				{
					battingScore += tourPointsListData.pointsTableList [i].oppTeams [j].teamScore;
					bowlingScore += tourPointsListData.pointsTableList [i].oppTeams [j].oppTeamScore;
				}
				tourPointsListData.pointsTableList [i].netRunRate = MathExtension.CalculateNetRunRate (
					tourPointsListData.pointsTableList [i].matchPlayed,
					battingScore,
					bowlingScore,
					PlayerPrefs.GetFloat ("TournamentMatchFormat")
					);
				// A win adds 2 points and a draw adds 1. A loss adds none. Any other result string
				// still updates the scores and run rate, but changes no win, loss or draw count.
				switch (result) {
				case "Won":
					tourPointsListData.pointsTableList [i].points += 2;
					tourPointsListData.pointsTableList [i].won += 1;
					break;
				case "Lost":
					tourPointsListData.pointsTableList [i].lost += 1;
					break;
				case "Draw":
					tourPointsListData.pointsTableList [i].draw += 1;
					tourPointsListData.pointsTableList [i].points += 1;
					break;
				}
			}
		}
		tourPointsListData.Save (path);
	}
	/// <summary>
	/// Reads the table from disk on every call, replacing whatever was held before. A new instance
	/// is created only so that Load can be called on it.
	/// </summary>
	void LoadPointsTableListData(string pointTablePath){
		if (tourPointsListData == null) {
			tourPointsListData = new TourPointTableListData ();
		}
		tourPointsListData = tourPointsListData.Load (pointTablePath);
	}
}
