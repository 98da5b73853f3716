/*
 * device_id is deserialized into DeviceId through the primary constructor, whose parameter binds
 * by matching the property name.
 */
using Refit;
using Foundation.AccountApi;
using System.Text.Json.Serialization;
using Foundation.Api.Account.Models.ApiResponses;

namespace Foundation.Api.Account.Models.ApiResponses
{
    public record AttachedDevice(
        [property: JsonPropertyName("device_id")]
        string DeviceId
    );
}
