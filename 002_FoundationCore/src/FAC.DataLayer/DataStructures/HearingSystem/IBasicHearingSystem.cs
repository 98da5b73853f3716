namespace Foundation.Core.BusinessLayer.DataStructures.HearingSystem
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface defining the basic and necessary components of HearingSystem for Fitting app and FAC commands.
    ///
    /// It makes use of IBasicHearingAid.
    /// </summary>
    /// <typeparam name="T">A type that works as a shell for the left and right hearing aid instances.</typeparam>
    public interface IBasicHearingSystem<out T>
        where T : IBasicHearingAid
    {
        /// <summary>
        /// Left hearing aid of any type that is subscriber of IBasicHearingAid interface
        /// </summary>
        T Left { get; }

        /// <summary>
        /// Right hearing aid of any type that is subscriber of IBasicHearingAid interface
        /// </summary>
        T Right { get; }

        /// <summary>
        /// Lazily returns all hearing aids in this system, if any, which was set by the client
        /// </summary>
        IEnumerable<T> HearingAids { get; }

        /// <summary>
        /// In BasicHearingSystem this is true only when both sides are set; with no side set,
        /// IsBinaural and IsMonaural are both false.
        /// </summary>
        bool IsBinaural();

        bool IsMonaural();

        /// <summary>
        /// Tests only whether a value is present, not the Side of the object stored there.
        /// </summary>
        bool HasLeft();

        bool HasRight();
    }
}
