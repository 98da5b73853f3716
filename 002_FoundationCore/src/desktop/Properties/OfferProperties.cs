using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Foundation.Core
{
    /// <summary>
    /// Tracks offer and trial state in a PropertyStore: past campaign names, URL parameters, an
    /// offer time, a coupon code, and flags for each ShowDay step and each expiry webpage. The
    /// ShowDay flags start true and the webpage flags start false. The constructor stores a
    /// collection up front, so the campaign list is kept in the store rather than made anew on each
    /// read.
    /// </summary>
    public class OfferProperties : PropertyStore
    {
        public OfferProperties()
        {
            // Without this stored instance, the getter would return a new empty collection on
            // every read, and items added to it would be lost.
            PreviousCampaigns = new Collection<string>();
        }

        /// <summary>
        /// Get infers T from the argument. Here it is Collection&lt;string&gt;, and below it is
        /// string, double or bool.
        /// </summary>
        public Collection<string> PreviousCampaigns { get => Get(new Collection<string>()); set => Set(value); }

        public string StoreUrlParams { get => Get(""); set => Set(value); }

        public double OfferTime { get => Get<double>(0); set => Set(value); }

        /// <summary>
        /// Every ShowDay flag defaults to true until it is stored as false.
        /// </summary>
        public bool ShowDay03 { get => Get(true); set => Set(value); }

        public bool ShowDay5 { get => Get(true); set => Set(value); }

        public bool ShowDay6 { get => Get(true); set => Set(value); }

        public bool ShowDay7 { get => Get(true); set => Set(value); }

        public bool ShowDay10 { get => Get(true); set => Set(value); }

        public bool ShowDay12 { get => Get(true); set => Set(value); }

        public bool ShowDay15 { get => Get(true); set => Set(value); }

        public bool DefaultTrialExpiryWebpageShown { get => Get(false); set => Set(value); }

        public bool ExtendedTrialExpiryWebpageShown { get => Get(false); set => Set(value); }

        public string CouponCode { get => Get(""); set => Set(value); }
    }

}
