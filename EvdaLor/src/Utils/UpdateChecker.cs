/*
 * Decides when a periodic refresh is due, comparing local time with the last refresh. When one is
 * due it calls a callback and raises NeeedUpdate. An optional repeating Device timer can drive the
 * checks.
 */
using System;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    class UpdateChecker
    {
        private readonly TimeSpan period;
        private readonly Action callBack;
        /// <summary>
        /// MinValue makes the very first check report an update as due.
        /// </summary>
        private DateTime lastUpDateTime = DateTime.MinValue;
        private bool autoUpdates;

        public UpdateChecker(TimeSpan period, Action callBack = null)
        {
            this.period = period;
            this.callBack = callBack;
        }

        public UpdateChecker(int minutes = 5, Action callBack = null) : this(TimeSpan.FromMinutes(minutes), callBack)
        {
        }

        public bool CheckNeedUpdate()
        {
            var now = DateTime.Now;
            // The interval must strictly exceed the period. A true result also records now, so a
            // second call straight after returns false.
            if (now - lastUpDateTime > period)
            {
                lastUpDateTime = now;
                return true;
            }
            return false;
        }

        public void SetNeedUpdate()
        {
            // Forces the next check to report an update as due.
            lastUpDateTime = DateTime.MinValue;
        }

        public void UpdateNow()
        {
            lastUpDateTime = DateTime.Now;
            // The constructor callback runs before the event subscribers.
            callBack?.Invoke();
            NeeedUpdate?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateIfNeeded()
        {
            if (CheckNeedUpdate())
                UpdateNow();
        }

        public void StartAutoUpdate(int delaySeconds = -1)
        {
            // A second start while running is ignored.
            if (autoUpdates)
                return;
            autoUpdates = true;
            // A negative delay checks at once and then uses the period as the timer interval. A
            // given delay becomes the repeat interval for every tick, with no immediate check.
            if (delaySeconds < 0)
            {
                UpdateIfNeeded();
                delaySeconds = (int) period.TotalSeconds;
            }
            Device.StartTimer(TimeSpan.FromSeconds(delaySeconds), () =>
            {
                if (autoUpdates)
                    UpdateIfNeeded();
                // Returning false ends the Device timer. After StopAutoApdate the timer stops at
                // its next tick.
                return autoUpdates;
            });
        }

        public void StopAutoApdate()
        {
            autoUpdates = false;
        }

        public event EventHandler NeeedUpdate;
    }
}
