/*
 * Fills the status panel from the save entry of the current fase when it starts: the record label
 * with its score or a dash, the zero-padded level number and three point images.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusPanelControl : MonoBehaviour {
	#region Variables
		public Image status01, status02, status03;

		public Text record, level;
	#endregion

	#region Unity call functions
		void Start() {
			string recordLabel = UILanguage.ID129();

			// A score of -1 marks a fase with no record and shows a dash, otherwise a score of 42
			// reads as the label followed by "42 W".
			if(SaveManager.save.fases[FaseControl.curFase].score == -1) {
				record.text = string.Format("{0}: -", recordLabel);
			} else {
				record.text = string.Format("{0}: {1} W", recordLabel, SaveManager.save.fases[FaseControl.curFase].score);
			}

			// Pads to three digits, so fase 7 shows as 007.
			level.text = string.Format("{0:000}", FaseControl.curFase);

			// Each points value from 0 to 3 lights that many images in order, and any other value
			// leaves the sprites unchanged.
			if(SaveManager.save.fases[FaseControl.curFase].points == 0) {
				status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
				status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
				status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
			}

			if(SaveManager.save.fases[FaseControl.curFase].points == 1) {
				status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
				status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
				status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
			}

			if(SaveManager.save.fases[FaseControl.curFase].points == 2) {
				status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
				status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
				status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
			}

			if(SaveManager.save.fases[FaseControl.curFase].points == 3) {
				status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
				status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
				status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
			}
		}
	#endregion
}
