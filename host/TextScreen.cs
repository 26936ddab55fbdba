// Prints what the screen shows, as text: the scene, each ring, the visible texts and images, the
// popup, and the buttons a touch can reach now.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class TextScreen
{
	/// <summary>
	/// Builds the text in a fixed order: scene, rings, texts, sky, clock, popup, textures, then
	/// buttons; the rings and sky are skipped when no MasterScript is found.
	/// </summary>
	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine($"scene {Application.loadedLevel} {Application.loadedLevelName}");
		// Reading order: higher y first, so the top of the screen comes first, and objects at one
		// height run from left to right.
		GameObject[] shown = Engine.Objects.Where(Visible).OrderByDescending(o => o.transform.position.y).ThenBy(o => o.transform.position.x).ToArray();
		MasterScript master = Engine.Objects.Select(o => o.GetComponent<MasterScript>()).FirstOrDefault(m => m != null);
		if (master)
			foreach (PlayerScript p in master.Players.Select(p => p.GetComponent<PlayerScript>()).Reverse())
				s.AppendLine(Ring(master, p));
		// Clones are grouped under their parent's name and their texts joined with no separator;
		// the popup's text is left out here because it gets its own line below.
		foreach (var group in shown.Where(o => Text(o) != "" && (!master || o != master.popupObj)).GroupBy(o => o.name.EndsWith("(Clone)") ? o.transform.parent.name : o.name))
			s.AppendLine($"{group.Key}: {string.Join("", group.Select(Text)).Replace("\n", " / ")}");
		if (master)
		{
			string[] sky = { master.flareObj.GetComponent<LensFlare>().enabled ? "flare" : null, master.auroraObj.GetComponent<Renderer>().enabled ? "aurora" : null,
				master.sunriseSun.activeSelf ? "sunrise" : null, master.Rain.activeSelf ? "storm" : null, master.CamSpin.GetBool("Upside-Down") ? "view turned upside down" : null };
			if (sky.Any(x => x != null)) s.AppendLine("sky: " + string.Join(", ", sky.Where(x => x != null)));
		}
		TimerObj clock = Engine.Objects.Select(o => o.GetComponent<TimerObj>()).FirstOrDefault(t => t != null);
		// Seconds left are startTime + Countdown - Time.time, clamped at 0 and rounded by F0:
		// startTime 10, Countdown 60 and Time.time 25.4 give 44.6, printed as 45.
		if (clock && clock.counting && !master.gameWon) s.AppendLine($"clock: {Mathf.Max(0, clock.startTime + clock.Countdown - Time.time):F0} s left");
		if (master && master.popupBlock) s.AppendLine("popup: " + master.popupObj.GetComponent<TextMesh>().text.Replace("\n", " / "));
		foreach (GameObject o in shown.Where(o => o.GetComponent<Renderer>()?.material.mainTexture != null))
			s.AppendLine($"{o.name} shows: {o.GetComponent<Renderer>().material.mainTexture.name}");
		// A button is any shown object with an enabled collider that is not a slot; under 0.6
		// alpha it is marked faded.
		IEnumerable<string> buttons = shown.Where(o => o.GetComponent<Collider>() is Collider c && c.enabled && !o.GetComponent<SlotScript>())
			.Select(o => o.name + (Alpha(o) < 0.6f ? " (faded)" : "") + (o.GetComponent<GenericButton>()?.pulse == true ? " (pulsing)" : ""));
		s.AppendLine("buttons: " + string.Join(", ", buttons));
		return s.ToString();
	}

	static string Ring(MasterScript m, PlayerScript p)
	{
		string Letter(GameObject slot)
		{
			BallScript ball = slot.GetComponent<SlotScript>().currentBall.GetComponent<BallScript>();
			// * marks a highlighted ball, ^ a selected one and a space neither; highlighted wins
			// when both are set.
			return m.letterStrings[ball.letter] + (ball.highlighted >= 1 ? "*" : ball.nowSelected >= 1 ? "^" : " ");
		}
		string turn = m.playersTurn != p.playerNum || m.gameWon ? "" : m.forceLock ? " (waiting for the other player)"
			: p.Key.GetComponent<KeyScript>().SpinDone ? " (turn; key ends it)" : " (turn; key spins)";
		bool shown = p.centralSlot.GetComponent<SlotScript>().currentBall.GetComponent<Renderer>().enabled;
		// The centre is printed only on this player's turn and while its ball renders; Trim drops
		// the space mark but keeps * or ^.
		string centre = m.playersTurn == p.playerNum && shown ? Letter(p.centralSlot).Trim() : "-";
		return $"ring {p.name}{turn}: " + string.Join(" ", p.slots.Select(Letter)) + $" centre {centre}";
	}

	static string Text(GameObject o) => o.GetComponent<TextMesh>()?.text ?? o.GetComponent<Text>()?.text ?? "";

	/// <summary>
	/// With no renderer on the object or any parent, the object counts as fully opaque.
	/// </summary>
	static float Alpha(GameObject o) => Renderer(o) is Renderer r ? Alpha(r.material) : 1;

	// A tinted material fades with its tint.
	static float Alpha(Material m) => m.color.a * (m.HasProperty("_TintColor") ? m.GetColor("_TintColor").a : 1);

	// Its own renderer, or the nearest one above it, decides whether it shows.
	static Renderer Renderer(GameObject o)
	{
		for (Transform t = o.transform; t != null; t = t.parent)
			if (t.GetComponent<Renderer>() is Renderer r) return r;
		return null;
	}

	static bool Visible(GameObject o)
	{
		Camera cam = Camera.main;
		if (!o.activeInHierarchy || cam == null || (cam.cullingMask & (1 << o.layer)) == 0) return false;
		Renderer r = Renderer(o);
		if (r != null && (!r.enabled || Alpha(r.material) < 0.05f)) return false;
		// Without a renderer, an object shows only if it has a collider or a UI Text.
		if (r == null && o.GetComponent<Collider>() == null && o.GetComponent<Text>() == null) return false;
		Vector3 v = cam.WorldToViewportPoint(o.transform.position);
		// A 5% margin past each edge still counts, so an object at viewport x 1.03 is listed.
		return v.x > -0.05f && v.x < 1.05f && v.y > -0.05f && v.y < 1.05f;
	}
}
