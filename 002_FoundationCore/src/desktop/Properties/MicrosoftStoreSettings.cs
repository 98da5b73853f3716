/*
 * Keeps the store customer collection ID, which reads "Not Available" until a value is set.
 */
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows;
using Foundation.Api;
using Foundation.Core;
using Newtonsoft.Json;

namespace Foundation.Core
{
    public class MicrosoftStoreSettings : PropertyStore
    {
        public string CustomerCollectionID { get => Get<string>("Not Available"); set => Set(value); }
    }
}
