using System.Text.Json.Serialization;

namespace Foundation.Api.Account.Models.ApiResponses;

/// <summary>
/// Represents a boom3 subscription.
/// </summary>
/// <param name="CancellationEffectiveDate">Gets the cancellation effective date.</param>
/// <param name="PlanId">Gets the plan identifier.</param>
/// <param name="AppStatus">Gets the application status.</param>
/// <param name="DeviceLimit">Gets the device limit.</param>
/// <param name="AttachedDevices">Gets the attached devices.</param>
/// <param name="AppStatusDate">Gets the application status date.</param>
/// <param name="CancelUrl">Gets the cancel URL.</param>
/// <param name="SubscriptionId">Gets the subscription identifier.</param>
/// <param name="UpdateUrl">Gets the update URL.</param>
/// <param name="PlanName">Gets the plan name.</param>
/// <param name="SubscriptionAlertName">Gets the subscription alert name.</param>
/// <param name="NextBillDate">Gets the next bill date.</param>
/// <param name="Overdraft">Gets a value indicating whether the subscription is in overdraft.</param>
public record Boom3Subscription(
    [property: JsonPropertyName("cancellation_effective_date")]
    string CancellationEffectiveDate,
    [property: JsonPropertyName("plan_id")]
    string PlanId,
    [property: JsonPropertyName("app_status")]
    string AppStatus,
    [property: JsonPropertyName("device_limit")]
    int DeviceLimit,
    [property: JsonPropertyName("devices")]
    IReadOnlyList<AttachedDevice> AttachedDevices,
    [property: JsonPropertyName("app_status_date")]
    string AppStatusDate,
    [property: JsonPropertyName("cancel_url")]
    string CancelUrl,
    [property: JsonPropertyName("subscription_id")]
    string SubscriptionId,
    [property: JsonPropertyName("update_url")]
    string UpdateUrl,
    [property: JsonPropertyName("plan_name")]
    string PlanName,
    [property: JsonPropertyName("subscription_alert_name")]
    string SubscriptionAlertName,
    [property: JsonPropertyName("next_bill_date")]
    string NextBillDate,
    [property: JsonPropertyName("overdraft")]
    bool Overdraft)
{
    /// <summary>
    /// Gets a value indicating whether the subscription is active.
    /// </summary>
    public bool IsActive => AppStatus == "active";

    /// <summary>
    /// Gets a value indicating whether the subscription is in trial.
    /// </summary>
    public bool IsTrial => AppStatus == "trialing";

    /// <summary>
    /// Gets a value indicating whether the subscription is cancelled.
    /// </summary>
    public bool IsCancelled => AppStatus == "cancelled";

    /// <summary>
    /// Gets a value indicating whether the subscription is paused.
    /// </summary>
    public bool IsPaused => AppStatus == "paused";

    /// <summary>
    /// Gets the application status date as a DateTime.
    /// </summary>
    public DateTime AppStatusDateTime => DateTime.TryParseExact(
        AppStatusDate,
        "yyyy-MM-dd",
        null,
        System.Globalization.DateTimeStyles.None,
        out var result)
        ? result
        : default;

    /// <summary>
    /// Gets a value indicating whether the subscription is expired.
    /// </summary>
    public bool IsExpired
    {
        // Evaluated on every read against the current clock, so the same record can change from
        // false to true over time.
        get
        {
            // Only cancelled or paused statuses can expire. Active, trialing or any other status
            // string returns false whatever its date.
            if (IsCancelled || IsPaused)
            {
                // Check if the status date is in the past
                if (AppStatusDateTime.Date < DateTime.Now.Date)
                {
                    // The comparison uses calendar dates on the local clock, so a status date
                    // equal to today is not expired yet and becomes expired from the next local
                    // day. A missing or malformed date parses to DateTime.MinValue, which is
                    // always in the past, so such a subscription counts as expired.
                    return true;
                }
            }

            return false;
        }
    }
}
