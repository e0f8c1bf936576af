/*
 * Turns step increments into throttled progress events by tracking a running count against a fixed
 * total. Evaluate returns event arguments only when progress has risen by at least one thousandth
 * and, before completion, at least 100 ms after the previous event; otherwise it returns null.
 */
using System;

namespace BrameVel.BL
{
    public class ProgressiveLauncher
    {
        private readonly int total;
        private int current, lastPercentage1000;
        private DateTime lastEvent;

        private IProgressionEventArgsBuilder builder;

        public ProgressiveLauncher(int total, IProgressionEventArgsBuilder builder = null)
        {
            this.total = total;
            if (builder == null)
                builder = new ProgressionEventArgsSimpleBuilder();
            this.builder = builder;
        }

        public ProgressionEventArgs Evaluate()
        {
            return Evaluate(1);
        }

        public ProgressionEventArgs Evaluate(int increment)
        {
            current += increment;

            double percentage = total != 0 ? (double)current / (double)total : 0;
            if (percentage > 1)
                percentage = 1;

            // Progress in thousandths. With a total of 2000, the first step gives 0 and no event,
            // and the second step gives 1. A total of 0 always gives 0, so no event is ever sent.
            int percentage1000 = (int)(percentage * 1000);

            bool _sendEvent = percentage1000 > lastPercentage1000;

            if (_sendEvent)
                lastPercentage1000 = percentage1000;

            // lastPercentage1000 is already updated when the time gate suppresses an event, so
            // that step is never reported later. Reaching 100 percent bypasses the gate.
            bool sendEvent = _sendEvent;
            var now = DateTime.Now;
            if (sendEvent && percentage < 1)
            {
                double msFromLast = now.Subtract(lastEvent).TotalMilliseconds;
                const double minMS = 100;

                if (msFromLast < minMS)
                    sendEvent = false;
            }

            if (sendEvent)
            {
                lastEvent = now;
                return builder.Build(percentage, total, current);
            }

            return null;
        }
    }
}
