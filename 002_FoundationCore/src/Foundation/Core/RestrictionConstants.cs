/*
 * String keys naming kinds of validation restriction, grouped by the kind of value they apply to:
 * general, string, integer, decimal and date-time checks.
 */
namespace Foundation.Core
{
   public static class RestrictionConstants
    {
        /// <summary>
        /// These are const, so their values are copied into referencing assemblies at compile time,
        /// and changing one means rebuilding those assemblies.
        /// </summary>
        public const string NotNullCheck = "NotNullValue";
        public const string BusinessRuleCheck = "BusinessRule";
        public const string CustomExpressionCheck = "CustomExpression";
        public const string EqualityCheck = "Equality";
        public const string ValidValuesCheck = "ValidValues";
        public const string StringLengthCheck = "StringLength";
        public const string StringMaxLengthCheck = "StringMaxLength";
        public const string StringMinLengthCheck = "StringMinLength";
        public const string StringIsDecimalCheck = "IsDecimal";
        public const string StringMatchesRegexCheck = "MatchesRegex";
        public const string StringNotNullOrEmptyCheck = "NotNullOrEmptyValue";
        public const string StringIsInteger = "IsInteger";
        /// <summary>
        /// The Int-prefixed names hold unprefixed values, so MaxValue, MinValue and Range carry no
        /// hint of the integer type.
        /// </summary>
        public const string IntMaxCheck = "MaxValue";
        public const string IntMinCheck = "MinValue";
        public const string IntRangeCheck = "Range";
        public const string FieldRelevanceCheck = "RelevanceDegree";
        public const string DecimalPrecisionCheck = "DecimalPrecisionScale";
        public const string DateTimePrecisionCheck = "DateTimePrecision";
        
    }
}
