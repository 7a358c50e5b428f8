/*
 * Each frame, five life slots from the save data are scanned to fade their battery icons and find
 * the shortest remaining recharge time among inactive lives. If any life is recharging, a plus
 * icon and an mm:ss countdown are shown; otherwise the timer is cleared and the full-lives text is
 * shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RenreVex.UI
{
    public class LivesSpriteUpdate : MonoBehaviour
    {
        [Header("UI Elements")]
        public UnityEngine.UI.Image[] iconBattery = new UnityEngine.UI.Image[5];
        
        public Image iconPlusBattery;
        public Text timer;
        public Text full;

        private float minutes;
        private float seconds;
        private bool anyRecharging;
        private bool found;

        private void Update()
        {
            // -1 marks that no time has been found yet; GetMinimumTime replaces it with the first
            // inactive slot's value.
            minutes = -1;
            anyRecharging = false;
            found = false;

            GetMinimumTime(ref minutes);

            if (anyRecharging)
            {
                iconPlusBattery.color = new Color(1, 1, 1, 1);
            }
            else
            {
                iconPlusBattery.color = new Color(1, 1, 1, 0);
            }

            if (!anyRecharging)
            {
                timer.text = string.Empty;
                full.text = UILanguage.ID198();
            }
            else
            {
                // For example, 3.75 minutes gives a whole part of 3 and 0.75 × 60 = 45 seconds,
                // shown as "03:45".
                seconds = (float)(minutes - Math.Floor(minutes)) * 60;

                // The "00" format rounds, so 59.7 would otherwise display as "60".
                if (seconds > 59)
                {
                    seconds = 59;
                }

                timer.text = string.Format("{0:00}:{1:00}", Math.Floor(minutes), seconds);
                full.text = string.Empty;
            }
        }

        private void GetMinimumTime(ref float time)
        {
            // Indexes 0 to 4 require both the icon array and the save's lives to hold at least
            // five entries.
            for (int i = 4; i >= 0; i--)
            {
                if (!SaveManager.save.lives[i].active)
                {
                    if (iconBattery[i].color.r > 0.6)
                    {
                        // Dims by 0.02 per frame until red drops to 0.6 or below; this constructor
                        // resets alpha to 1.
                        iconBattery[i].color = new Color(iconBattery[i].color.r - 0.02f, iconBattery[i].color.g - 0.02f, iconBattery[i].color.b - 0.02f);
                    }

                    // Remaining minutes are the slot's delta minus the minutes elapsed since its
                    // stored tick time, e.g. 10 − 6.25 = 3.75.
                    var minutesLeft = SaveManager.save.lives[i].delta - (float)System.TimeSpan.FromTicks(System.DateTime.Now.Ticks - SaveManager.save.lives[i].time).TotalMinutes;

                    if (time == -1 || minutesLeft < time)
                    {
                        time = minutesLeft;
                    }

                    anyRecharging = true;
                }
                else
                {
                    found = true;
                    
                    if (iconBattery[i].color.r < 1)
                    {
                        iconBattery[i].color = new Color(iconBattery[i].color.r + 0.02f, iconBattery[i].color.g + 0.02f, iconBattery[i].color.b + 0.02f);
                    }
                }
            }
        }

    }
}
