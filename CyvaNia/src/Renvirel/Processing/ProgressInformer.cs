/*
 * Tracks a per-page job as a rounded percentage and as a current ProgressAction stage, and raises
 * an event on every change. The total step count is pages times the number of ProgressAction
 * values, so a full run calls NewPageProcessed once per page for each action. The step counter is
 * never reset, so one instance serves one job.
 */
using System;

namespace Renvirel.Processing
{
    /// <summary>
    /// Az állapotváltás miatt keletkezett esemény. Tartalmazza az 
    /// új állapotot.
    /// </summary>
    internal class ProgressActionChangedEventArgs : EventArgs
    {
        public ProgressAction Action { get; private set; }

        public ProgressActionChangedEventArgs(ProgressAction action)
        {
            Action = action;
        }
    }

    /// <summary>
    /// A százalékváltás miatt keletkezett esemény. Tartalmazza az 
    /// új százalékértéket.
    /// </summary>
    internal class ProgressPercentageChangedEventArgs : EventArgs
    {
        public int Percentage { get; private set; }

        public ProgressPercentageChangedEventArgs(int percentage)
        {
            Percentage = percentage;
        }
    }
    internal class ProgressInformer
    {
        public ProgressAction ActualProgressAction { get; private set; }
        private readonly int pageCount;
        private readonly int processActionCount;
        private int actualProcessStep;

        public int ProgressPercentage
        {
            // For example, with 10 pages and three enum values, step 7 gives 7/30*100 = 23.33,
            // which rounds to 23. Math.Round rounds halves to even, so 12.5 becomes 12. With zero
            // pages, 0/0 is NaN and Convert.ToInt32 throws.
            get { return Convert.ToInt32(Math.Round((double)actualProcessStep / (pageCount * processActionCount) * 100)); }
        }


        public ProgressInformer(int pageCount)
        {
            this.pageCount = pageCount;
            // The enum's value count is the number of passes expected over every page.
            this.processActionCount = Enum.GetValues(typeof(ProgressAction)).Length;
            this.actualProcessStep = 0;
        }

        public void NewProgressAction(ProgressAction action)
        {
            // The event fires even when the action is unchanged.
            this.ActualProgressAction = action;
            OnProgressActionChanged();
        }

        public void NewPageProcessed()
        {
            actualProcessStep++;
            OnProgressPercentageChanged();
        }

        public event ProgressPercentageChangedEventHandler ProgressPercentageChanged;
        private void OnProgressPercentageChanged()
        {
            //Inform (fire event to) clients
            if (ProgressPercentageChanged != null)
                ProgressPercentageChanged(this, new ProgressPercentageChangedEventArgs(this.ProgressPercentage));
        }

        public event ProgressActionChangedEventHandler ProgressActionChanged;
        private void OnProgressActionChanged()
        {
            //Inform (fire event to) clients
            if (ProgressActionChanged != null)
                ProgressActionChanged(this, new ProgressActionChangedEventArgs(this.ActualProgressAction));
        }
    }
}
