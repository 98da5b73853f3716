/*
 * Holds up to two aids in settable Left and Right slots, and answers every shape query from which
 * of the two are non-null.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    using System.Collections.Generic;

    public class BasicHearingSystem : IBasicHearingSystem<IBasicHearingAid>
    {
        public IBasicHearingAid Left { get; set; }

        public IBasicHearingAid Right { get; set; }

        /// <summary>
        /// Builds a new list on each read, left before right; with both sides null it is empty.
        /// </summary>
        public IEnumerable<IBasicHearingAid> HearingAids => this.GetHearingAids();

        private IEnumerable<IBasicHearingAid> GetHearingAids()
        {
            var hearingAids = new List<IBasicHearingAid>();
            if (this.Left != null)
            {
                hearingAids.Add(this.Left);
            }

            if (this.Right != null)
            {
                hearingAids.Add(this.Right);
            }

            return hearingAids;
        }

        public bool IsBinaural()
        {
            return this.Left != null && this.Right != null;
        }

        public bool IsMonaural()
        {
            // True when exactly one side is set; with both null, IsBinaural and IsMonaural are
            // both false.
            return (this.Left == null && this.Right != null) ||
                   (this.Right == null && this.Left != null);
        }

        public bool HasLeft()
        {
            return this.Left != null;
        }

        public bool HasRight()
        {
            return this.Right != null;
        }
    }
}
