using UnityEngine;

/// <summary>
/// Lives on the Manager and holds the current online match; each turn's data goes to the
/// platform's turn-based match service.
/// </summary>
[System.Serializable]
public class TurnBasedMaster : MonoBehaviour
{
	public TurnBasedMatch currentMatch;

	public MasterScript findMaster () {
		return (MasterScript) GameObject.Find("MasterScript").GetComponent(typeof(MasterScript));
	}

	// Sends the turn to the opponent.
	public void takeTurn () {
		if (currentMatch == null) currentMatch = TurnBasedMatches.Create();
		TurnBasedMatches.TakeTurn(currentMatch, findMaster().generateMatchData(false));
	}

	// Saves the board mid-turn, so a spin stands even if the turn is left unfinished.
	public void saveTurn () {
		if (currentMatch == null) currentMatch = TurnBasedMatches.Create();
		TurnBasedMatches.SaveTurn(currentMatch, findMaster().generateMatchData(true));
	}
}
