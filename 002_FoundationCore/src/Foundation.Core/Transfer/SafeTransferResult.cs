namespace Foundation.Core;

/// <summary>
/// Result of a verified download operation.
/// </summary>
public sealed record SafeTransferResult(
    string FinalFilePath,
    long BytesTransferred,
    string Sha256Hex,
    string Sha1Hex,
    int RetryCount,
    bool ResumedFromPartial);
