/*
 * Receiver presets: Short is 1, then S, M and P sizes, plain and 4G, each as a Right/Left pair
 * with Right on the even value (S_Right 2, S_Left 3); 14–16 cover blocked, missing or unknown
 * modules.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.Receiver
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;

    public enum ReceiverTypePreset
    {
        None = 0,

        Short = 1,
        S_Right = 2,
        S_Left = 3,

        M_Right = 4,
        M_Left = 5,

        P_Right = 6,
        P_Left = 7,

        S_4G_Right = 8,
        S_4G_Left = 9,

        M_4G_Right = 10,
        M_4G_Left = 11,

        P_4G_Right = 12,
        P_4G_Left = 13,

        Blocked = 14,
        NoModule = 15,
        NotKnown = 16,
    }
}
