/*
 * Maps each filterable page property to a bag holding its value type, the validator for filter
 * text typed against it and the default text used for it. Callers go through GetOrCreate, which
 * returns a cached bag when there is one and otherwise builds it from a switch over the property,
 * stores it in a static dictionary and returns it, so each property gets a single shared bag.
 * String properties get a validator that accepts anything and an empty default. Numeric properties
 * get a digits-only validator and a default of zero, with one exception. A bag has a private
 * constructor and private setters, so its contents are fixed once built.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// Only GetOrCreate can fill a bag, because the constructor and every setter are private.
    /// </summary>
    public sealed class QuerablePropertyBag
    {
        /// <summary>
        /// The property this bag describes, equal to the key it is cached under.
        /// </summary>
        public QuerableProperty Property { get; private set; }
        /// <summary>
        /// Tells callers how to read the value; only String, Int and Long are assigned here.
        /// </summary>
        public QuerablePropertyType PropertyType { get; private set; }
        /// <summary>
        /// Always one of the two shared validator instances below; bags never get their own.
        /// </summary>
        public IValidator PropertyValueValidator { get; private set; }
        /// <summary>
        /// Kept as text, so numeric defaults are digit strings such as "0" rather than numbers.
        /// </summary>
        public string PropertyDefaultValue { get; private set; }

        /// <summary>
        /// Both are formatted with the invariant culture, so the default reads "0" whatever the
        /// current culture is; the Long and Int defaults are the same text.
        /// </summary>
        private static readonly string LongDefaultValue = ((Int64)0).ToString(CultureInfo.InvariantCulture);
        private static readonly string IntDefaultValue = 0.ToString(CultureInfo.InvariantCulture);
        private QuerablePropertyBag() { }

        /// <summary>
        /// Returns the one bag for a property. A cache hit returns at once, and only a miss runs
        /// the switch and adds the result. A property value without a case throws before anything
        /// is cached, so a later call with it throws again.
        /// </summary>
        public static QuerablePropertyBag GetOrCreate(QuerableProperty querableProperty)
        {
            QuerablePropertyBag bag = null;
            if (bagsCache.TryGetValue(querableProperty, out bag))
                return bag;
            else
                bag = new QuerablePropertyBag();
            // Every case sets the same four fields; Property always ends up equal to the argument,
            // whether a case writes the enum constant or querableProperty itself.
            switch (querableProperty)
            {
                case QuerableProperty.Address:
                    {
                        bag.Property = QuerableProperty.Address;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.AfterAnalyticsMistakes:
                    {
                        bag.Property = QuerableProperty.AfterAnalyticsMistakes;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.AnalyticsMistakes:
                    {
                        bag.Property = QuerableProperty.AnalyticsMistakes;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.BeforeAnalyticsMistakes:
                    {
                        bag.Property = QuerableProperty.BeforeAnalyticsMistakes;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.BodyFirstPart:
                    {
                        bag.Property = QuerableProperty.BodyFirstPart;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.BodyLastPart:
                    {
                        bag.Property = QuerableProperty.BodyLastPart;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.Canonical:
                    {
                        bag.Property = querableProperty;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.Doctype:
                    {
                        bag.Property = QuerableProperty.Doctype;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                // Tag count and DOM size are typed Long, unlike the Int counters further down,
                // though both use the digits-only check and a zero default.
                case QuerableProperty.DomNrTags:
                    {
                        bag.Property = QuerableProperty.DomNrTags;
                        bag.PropertyType = QuerablePropertyType.Long;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = LongDefaultValue;
                    }
                    break;
                case QuerableProperty.DomSize:
                    {
                        bag.Property = QuerableProperty.DomSize;
                        bag.PropertyType = QuerablePropertyType.Long;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = LongDefaultValue;
                    }
                    break;
                // These two share one numeric setup: Long type, digits-only validator, zero
                // default.
                case QuerableProperty.FbLanguages:
                case QuerableProperty.Email:
                    {
                        bag.Property = querableProperty;
                        bag.PropertyType = QuerablePropertyType.Long;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = LongDefaultValue;
                    }
                    break;
                // The grouped cases share one plain-text setup; adding a property here gives it
                // the accept-all validator and an empty default.
                case QuerableProperty.FbNamespaces:
                case QuerableProperty.SourceDataValidationErrors:
                case QuerableProperty.SourceDataParseErrors:
                case QuerableProperty.SourceDataParseWarnings:
                case QuerableProperty.SourceDataExtAttrUniqueNames:
                case QuerableProperty.SourceDataCoordItemTags:
                case QuerableProperty.TagsMisuse:
                    {
                        bag.Property = querableProperty;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                // Stored as Int. The validator only checks characters, so a digit string too long
                // for an int still passes it.
                case QuerableProperty.HtmlSize:
                case QuerableProperty.LoadTime:
                case QuerableProperty.RedirectionsNr:
                case QuerableProperty.ResourcesCount:
                case QuerableProperty.ResourcesSize:
                case QuerableProperty.WordCharsCount:
                    {
                        bag.Property = querableProperty;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.InputrangeCount:
                    {
                        bag.Property = QuerableProperty.InputrangeCount;
                        bag.PropertyType = QuerablePropertyType.Long;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = LongDefaultValue;
                    }
                    break;
                case QuerableProperty.MetaDescription:
                    {
                        bag.Property = QuerableProperty.MetaDescription;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.MetaKeywords:
                    {
                        bag.Property = QuerableProperty.MetaKeywords;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.FlashContent:
                    {
                        bag.Property = querableProperty;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                // The only numeric property whose default is not zero: it starts at "200",
                // formatted with the invariant culture.
                case QuerableProperty.MetadataCount:
                    {
                        bag.Property = querableProperty;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = 200.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case QuerableProperty.MasterRecords:
                    {
                        bag.Property = QuerableProperty.MasterRecords;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.ExternalJs:
                    {
                        bag.Property = QuerableProperty.ExternalJs;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.ExternalCss:
                    {
                        bag.Property = QuerableProperty.ExternalCss;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.InlineScript:
                    {
                        bag.Property = QuerableProperty.InlineScript;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.InlineStyle:
                    {
                        bag.Property = QuerableProperty.InlineStyle;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.InternalCss:
                    {
                        bag.Property = QuerableProperty.InternalCss;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.InternalJs:
                    {
                        bag.Property = QuerableProperty.InternalJs;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.OutgoingRedirectionsTotal:
                    {
                        bag.Property = QuerableProperty.OutgoingRedirectionsTotal;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.InternalRedirectionsTotal:
                    {
                        bag.Property = QuerableProperty.InternalRedirectionsTotal;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.CommentsCount:
                    {
                        bag.Property = QuerableProperty.CommentsCount;
                        bag.PropertyType = QuerablePropertyType.Int;
                        bag.PropertyValueValidator = onlyNumbersValidator;
                        bag.PropertyDefaultValue = IntDefaultValue;
                    }
                    break;
                case QuerableProperty.Cookie:
                    {
                        bag.Property = QuerableProperty.Cookie;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                case QuerableProperty.CookieExpire:
                    {
                        bag.Property = QuerableProperty.CookieExpire;
                        bag.PropertyType = QuerablePropertyType.String;
                        bag.PropertyValueValidator = defaultValidator;
                        bag.PropertyDefaultValue = "";
                    }
                    break;
                // Reached for any value without a case, such as an integer cast to the enum; the
                // exception leaves the cache unchanged.
                default:
                    throw new InvalidOperationException("Not valid QuerableProperty value");
            }
            // Stored only after the switch succeeds, so later calls for this property return this
            // same instance.
            bagsCache.Add(querableProperty, bag);
            return bag;
        }

        /// <summary>
        /// Nothing in this class removes entries, so it holds at most one bag per property value.
        /// </summary>
        static Dictionary<QuerableProperty, QuerablePropertyBag> bagsCache = new Dictionary<QuerableProperty, QuerablePropertyBag>();

        /// <summary>
        /// The validators hold no state, so one instance of each is shared by every bag. Static
        /// initializers all run before GetOrCreate can execute, so placing them after the method
        /// does no harm.
        /// </summary>
        private static readonly DefaultValidator defaultValidator = new DefaultValidator();
        private static readonly OnlyNumbersValidator onlyNumbersValidator = new OnlyNumbersValidator();
    }

    /// <summary>
    /// Accepts every value, including null and empty text; all String properties use it.
    /// </summary>
    class DefaultValidator : IValidator
    {
        public bool IsValid(string value)
        {
            return true;
        }
    }
    /// <summary>
    /// Accepts only non-blank text made entirely of characters that Char.IsDigit recognises.
    /// </summary>
    class OnlyNumbersValidator : IValidator
    {
        public bool IsValid(string value)
        {
            if (value == null)
                return false;
            // Blank text fails here. Text with any whitespace still fails in the loop, because a
            // space is not a digit: " 42" is rejected, while "0042" is accepted.
            if (value.Trim().Length == 0)
                return false;
            bool valid = true;
            // Stops at the first non-digit, so a minus sign or decimal point fails: "-5" and "1.5"
            // are rejected. Char.IsDigit also accepts decimal digits from other Unicode scripts.
            foreach (var ch in value)
            {
                valid &= Char.IsDigit(ch);
                if (!valid)
                    break;
            }
            return valid;
        }
    }
}
