/*
 * Own-voice-detection strength: None is 0, then Set1 to Set8, each value equal to its set number.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;

    public enum OvdStrength
    {
        None = 0,

        Set1 = 1,

        Set2 = 2,

        Set3 = 3,

        Set4 = 4,

        Set5 = 5,

        Set6 = 6,

        Set7 = 7,

        Set8 = 8,
    }
}
