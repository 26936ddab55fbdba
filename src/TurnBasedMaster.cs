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

	// The match whose turn is this player's: for a new game the first one, for a turn that came
	// back the current one. With none, a new game takes an open seat or starts a match.
	public void loadMatch (bool newGame) {
		currentMatch = TurnBasedMatches.LoadMyTurn(newGame ? null : currentMatch.matchId) ?? TurnBasedMatches.NewMatch();
	}

	// The local player's seat in the match: 0 for the one who started it, 1 for the other.
	public int localSeat () {
		return System.Array.IndexOf(currentMatch.players, TurnBasedMatches.localPlayer);
	}

	// Sends the turn to the opponent, then waits for it to come back.
	public void takeTurn () {
		TurnBasedMatches.TakeTurn(currentMatch, findMaster().generateMatchData(false));
		InvokeRepeating("checkForTurn", 1, 1);
	}

	// Saves the board mid-turn, so a spin stands even if the turn is left unfinished.
	public void saveTurn () {
		TurnBasedMatches.SaveTurn(currentMatch, findMaster().generateMatchData(true));
	}

	public void endMatch () {
		TurnBasedMatches.Finish(currentMatch, findMaster().generateMatchData(false));
	}

	// Once the other player has played, the match opens again at this player's turn.
	public void checkForTurn () {
		TurnBasedMatch match = TurnBasedMatches.Load(currentMatch.matchId);
		if (match.players[match.currentTurn] == TurnBasedMatches.localPlayer) {
			CancelInvoke("checkForTurn");
			GetComponent<GameManager>().newGame = false;
			Application.LoadLevel(3);
		}
	}
}
