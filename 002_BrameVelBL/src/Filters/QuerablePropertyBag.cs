using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// Describes how a filterable property is typed, validated and defaulted. There is one shared,
    /// immutable-from-outside instance per property value.
    /// </summary>
    public sealed class QuerablePropertyBag
    {
        private static readonly string LongDefaultValue = 0L.ToString(CultureInfo.InvariantCulture);
        private static readonly string IntDefaultValue = 0.ToString(CultureInfo.InvariantCulture);
        /// <summary>
        /// A static cache with no locking. Two threads creating the same property at once can both
        /// miss the cache, and then Add throws on the duplicate key.
        /// </summary>
        private static Dictionary<QuerableProperty, QuerablePropertyBag> bagsCache =
            new Dictionary<QuerableProperty, QuerablePropertyBag>();

        private static readonly DefaultValidator defaultValidator = new DefaultValidator();
        private static readonly OnlyNumbersValidator onlyNumbersValidator = new OnlyNumbersValidator();

        public QuerableProperty Property { get; private set; }

        public QuerablePropertyType PropertyType { get; private set; }

        public IValidator PropertyValueValidator { get; private set; }

        public string PropertyDefaultValue { get; private set; }

        private QuerablePropertyBag()
        {
        }

        /// <summary>
        /// Returns the cached description, or builds and caches it on first request. Any property
        /// not listed below throws InvalidOperationException, and nothing is cached for it.
        /// </summary>
        public static QuerablePropertyBag GetOrCreate(QuerableProperty querableProperty)
        {
            QuerablePropertyBag qp = null;
            if (bagsCache.TryGetValue(querableProperty, out qp))
            {
                return qp;
            }

            qp = new QuerablePropertyBag();

            switch (querableProperty)
            {
                case QuerableProperty.Category:
                    qp.Property = QuerableProperty.Category;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.Hreflang:
                    qp.Property = QuerableProperty.Hreflang;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.MetaCanonical:
                    qp.Property = QuerableProperty.MetaCanonical;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.MetaDescription:
                    qp.Property = QuerableProperty.MetaDescription;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.MetaKeywords:
                    qp.Property = QuerableProperty.MetaKeywords;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.MetaRobot:
                    qp.Property = QuerableProperty.MetaRobot;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.ParentNode:
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.ParentPage:
                    qp.Property = QuerableProperty.ParentPage;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.Anchor:
                    qp.Property = QuerableProperty.Anchor;
                    qp.PropertyType = QuerablePropertyType.Long;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = LongDefaultValue;
                    break;
                case QuerableProperty.AnchorTextLen:
                    qp.Property = QuerableProperty.AnchorTextLen;
                    qp.PropertyType = QuerablePropertyType.Long;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = LongDefaultValue;
                    break;
                // Href and RobotsTxtUrl are filtered as numbers (Long type, digits only), not as
                // URL strings.
                case QuerableProperty.Href:
                case QuerableProperty.RobotsTxtUrl:
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.Long;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = LongDefaultValue;
                    break;
                case QuerableProperty.H1:
                case QuerableProperty.H2:
                case QuerableProperty.H3:
                case QuerableProperty.H4:
                case QuerableProperty.H5:
                case QuerableProperty.H6:
                case QuerableProperty.DomTree:
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.AdlExtLinkXpath:
                case QuerableProperty.AdlExtLinkTargets:
                case QuerableProperty.AdlExtLinkTargetsNF:
                case QuerableProperty.AdlExtLinkXpathAnchor:
                case QuerableProperty.AdlExtLinkXpathLNF:
                case QuerableProperty.AdlExtLinkXpathNFLNF:
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.IncomingTreeLinks:
                    qp.Property = QuerableProperty.IncomingTreeLinks;
                    qp.PropertyType = QuerablePropertyType.Long;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = LongDefaultValue;
                    break;
                case QuerableProperty.LinkAlt:
                    qp.Property = QuerableProperty.LinkAlt;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.LinkRel:
                    qp.Property = QuerableProperty.LinkRel;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.LinkAltLen:
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageHtmlToTextRatio:
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    // This is the only numeric property whose default is not zero: it defaults to
                    // 200.
                    qp.PropertyDefaultValue = 200.ToString(CultureInfo.InvariantCulture);
                    break;
                case QuerableProperty.LinkTarget:
                    qp.Property = QuerableProperty.LinkTarget;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageCrawlDepth:
                    qp.Property = QuerableProperty.PageCrawlDepth;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageDomNodesCount:
                    qp.Property = QuerableProperty.PageDomNodesCount;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageHtmlSize:
                    qp.Property = QuerableProperty.PageHtmlSize;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageHyperlinks:
                    qp.Property = QuerableProperty.PageHyperlinks;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageImages:
                    qp.Property = QuerableProperty.PageImages;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageIncomingInternalLinks:
                    qp.Property = QuerableProperty.PageIncomingInternalLinks;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageInnerTextLength:
                    qp.Property = QuerableProperty.PageInnerTextLength;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageOutcomingInternalLinks:
                    qp.Property = QuerableProperty.PageOutcomingInternalLinks;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageTitleLength:
                    qp.Property = QuerableProperty.PageTitleLength;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                case QuerableProperty.PageHreflangRecipTags:
                    qp.Property = QuerableProperty.PageHreflangRecipTags;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                case QuerableProperty.SecurityWarningType:
                    qp.Property = QuerableProperty.SecurityWarningType;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                default:
                    // Throwing happens before the cache insert, so an unsupported value never
                    // leaves a half-filled entry behind.
                    throw new InvalidOperationException("Not valid QuerableProperty value");
            }

            bagsCache.Add(querableProperty, qp);
            return qp;
        }
    }
}
