/*
 * Describes a recurring task for a gateway, with frequency, interval, start and optional end, and
 * run results only the class sets. Its body is either stored text or a delegate serialized on each
 * read.
 */
using System;
using TPro3API.Functions;
namespace TPro3API.Objects
{
    public sealed class ScheduledTask : Core
    {
        public Field<string> Name { get; set; }
        public int Interval { get; set; }
        public Gateway Gateway { get; set; }
        [XElement("frequencytype")]
        public FrequencyType? Frequency { get; set; }
        public Status? Status { get; set; }
        public DateTimeOffset StartOn { get; set; }
        public DateTimeOffset? EndOn { get; set; }
        public Field<decimal> RunTime { get; set; }
        public DateTimeOffset NextRunOn { get; private set; }
        public DateTimeOffset LastRunOn { get; private set; }
        public string LastRunResult { get; private set; }

        private string _body;
        public string Body
        {
            get
            {
                // While BodyExpression is set, the delegate wins and any text given to the setter
                // is ignored.
                return BodyExpression != null ? XSerializer.Serialize(this.BodyExpression.Invoke()).ToString() : _body;
            }
            set
            {
                _body = value;
            }
        }

        [XIgnore]
        public Func<IFunction> BodyExpression { private get; set; }

        /// <summary>
        /// New tasks start Active, with StartOn set to the current local time and offset.
        /// </summary>
        public ScheduledTask()
        {
            this.Status = TPro3API.Objects.Status.Active;
            StartOn = System.DateTimeOffset.Now;
        }

    }
}
