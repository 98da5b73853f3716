// Stand-in for the QR code decoder of the SHS fitting-app SDK (SHS.SAT.FittingApps.FitAppBase), which can't be had here.
// It reads this plain text format instead of the SDK's own encoding:
//
//   text    := record (";" record)*          one record per hearing aid side, at most two, each side (HiSide) once
//   record  := field ("," field)*
//   field   := Name "=" value                Name is a property of AppSmartRelayConfigDto (any case)
//            | "Program=" slot               one per program slot, in slot order
//   slot    := Name ":" value ("|" Name ":" value)*   Name is a property of ProgramSlotConfigDto (any case)
//   value   := decimal integer | 1 / 0 / true / false for flags | text without , ; = | : for HiName
//
// Example (one left hearing aid, two programs):
//   HiSide=0,BrandCode=0,Platform=3,MajorVersion=2,RegCount=25,HiName=Pure,Program=CodingHpNames:1|VolumeControlAvailable:1,Program=CodingHpNames:6
//
// Text that does not follow the format gives null (no configuration), as the SDK's callers expect.
namespace SHS.SAT.FittingApps.FitAppBase
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using SHS.SAT.FittingApps.FitAppBaseContracts;

    /// <summary>
    /// Only the document's header is written for this stub, since this code cannot show how the
    /// SDK's own decoder behaves.
    /// </summary>
    public class QrCodeConfigManager
    {
        public IList<AppSmartRelayConfigDto> TransformStringToAppConfig(string qrString)
        {
            if (string.IsNullOrWhiteSpace(qrString))
            {
                return null;
            }

            var configs = new List<AppSmartRelayConfigDto>();
            foreach (var record in qrString.Trim().Split(';'))
            {
                var config = new AppSmartRelayConfigDto();
                foreach (var field in record.Split(','))
                {
                    var pair = field.Split('=');
                    if (pair.Length != 2)
                    {
                        return null;
                    }

                    var name = pair[0].Trim();
                    if (name.Equals("Program", StringComparison.OrdinalIgnoreCase))
                    {
                        var slot = new ProgramSlotConfigDto();
                        foreach (var slotField in pair[1].Split('|'))
                        {
                            var slotPair = slotField.Split(':');
                            if (slotPair.Length != 2 || !TrySet(slot, slotPair[0].Trim(), slotPair[1].Trim()))
                            {
                                return null;
                            }
                        }

                        config.ProgramSlotConfig.Add(slot);
                    }
                    else if (name.Equals(nameof(AppSmartRelayConfigDto.ProgramSlotConfig), StringComparison.OrdinalIgnoreCase)
                             || !TrySet(config, name, pair[1].Trim()))
                    {
                        return null;
                    }
                }

                configs.Add(config);
            }

            var sides = configs.Select(c => c.HiSide).ToList();
            if (configs.Count > 2 || sides.Distinct().Count() != sides.Count || sides.Any(s => s != 0 && s != 1))
            {
                return null;
            }

            return configs;
        }

        private static bool TrySet(object target, string name, string value)
        {
            var property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null)
            {
                return false;
            }

            if (property.PropertyType == typeof(string))
            {
                property.SetValue(target, value);
                return true;
            }

            if (property.PropertyType == typeof(int))
            {
                if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                {
                    return false;
                }

                property.SetValue(target, number);
                return true;
            }

            if (value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                property.SetValue(target, true);
                return true;
            }

            if (value == "0" || value.Equals("false", StringComparison.OrdinalIgnoreCase))
            {
                property.SetValue(target, false);
                return true;
            }

            return false;
        }
    }
}
