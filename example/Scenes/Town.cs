// The seven towns: one builder for every town scene name. The arrival script, the panning camera,
// the building buttons, the loan warning and the help tour with the bub.
using UnityEngine;

public static partial class Scenes {
	/// <summary>
	/// Town reads no name, so all seven scenes get the same objects; only
	/// Application.loadedLevelName tells them apart.
	/// </summary>
	public static readonly string[] Towns = { "EvansCity3D", "AnthemCity3D", "CoalHollow3D", "DukesPoint3D", "DenboCounty3D", "EHickory3D", "WHickory3D" };

	public static void Town() {
		Host.Add<EnterZone>(Host.Make("EnterZone"));

		GameObject camera = MainCamera();
		PanCamera pan = Host.Add<PanCamera>(camera);
		// Clamp(x, xMax, xMin): xMax is the lower bound.
		pan.xMax = -30;
		pan.xMin = 30;

		GameObject trigger = Host.Make("MenuTrigger");
		Host.Add<MenuTrigger>(trigger);
		// Each of the five building buttons is 100 by 40 and carries its own ShrinkButtonTap.
		foreach (string name in new[] { "BankButton", "MarketButton", "OutpostButton", "GarageButton", "ArcadeButton" }) {
			dfButton button = Host.Control<dfButton>(name, trigger);
			button.Width = 100;
			button.Height = 40;
			Host.Add<ShrinkButtonTap>(button.gameObject);
		}

		HelpPopup15DaysLoan loan = Host.Add<HelpPopup15DaysLoan>(Host.Make("HelpSystem"));
		loan.loanUpSoonButtonTween = Host.Control<dfTweenFloat>("LoanUpSoonButtonTween", loan.gameObject);
		loan.loanUpSoonButton = Host.Control<dfButton>("15DaysLeftLoanButton", loan.gameObject);
		loan.loanUpSoonButton.IsVisible = false;
		// The hidden loan button plays its tween when clicked; the tween object is a sibling under
		// HelpSystem, not the button's child.
		Host.Add<PlayTweenOnClick>(loan.loanUpSoonButton.gameObject).tween = loan.loanUpSoonButtonTween;

		HelpManager help = Host.Add<HelpManager>(Host.Make("HelpPopup"));
		dfPanel[] panels = new dfPanel[6];
		for (int i = 0; i < 6; i++) {
			// With i from 0 to 5 the names run Panel01 to Panel06; for example, i = 2 gives
			// Panel03 and Panel03NextButton. The fixed 0 fits only up to nine panels.
			panels[i] = Host.Control<dfPanel>("Panel0" + (i + 1), help.gameObject);
			panels[i].IsVisible = false;
			Host.Control<dfButton>("Panel0" + (i + 1) + "NextButton", panels[i].gameObject);
			// Every panel gets its own child named SkipButton, so the name alone does not tell the
			// six apart.
			Host.Control<dfButton>("SkipButton", panels[i].gameObject);
		}
		help.panel01 = panels[0];
		help.panel02 = panels[1];
		help.panel03 = panels[2];
		help.panel04 = panels[3];
		help.panel05 = panels[4];
		help.panel06 = panels[5];
		help.bubHelper = Host.Make("BubHelper", help.gameObject, false);
		help.bubHelper.AddComponent<Animation>();
		// The bub is made with false and given two clip names, bubTalk and bubWave.
		Host.Add<AnimateBubHelper>(help.bubHelper).bubAnimations = new[] { "bubTalk", "bubWave" };
	}
}
