/*
 * Runs an action at a slower rate than fixed updates: the owner calls ProceedOnFixedUpdate every
 * fixed step, and the action runs once a full period has built up.
 */
using System;
using UnityEngine;

namespace Brarorix.Concept.Common.UI.Screens
{
    /// <summary>
    /// Calls the action once each period of fixed-update time.
    /// </summary>
    public class SlowUpdateProc
    {
        private readonly Action action;
        private readonly float period;
        private float elapsed;

        public SlowUpdateProc(Action action, float period)
        {
            this.action = action;
            this.period = period;
        }

        public void ProceedOnFixedUpdate()
        {
            elapsed += Time.fixedDeltaTime;
            if (elapsed < period)
                return;
            // Subtracting the period keeps the remainder: a step of 2 and a period of 3 run the
            // action on steps 2, 3, 5 and 6. There is at most one run per call, so a period
            // shorter than the step runs the action every step.
            elapsed -= period;
            action();
        }
    }
}
