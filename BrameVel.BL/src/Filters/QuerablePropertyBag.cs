/*
 * Describes each supported page property for filtering: its value type (String, Int or Long), the
 * validator applied to entered values and the default value text. Callers reach these descriptions
 * only through GetOrCreate, which looks in a static dictionary under a lock, builds a description
 * outside the lock and then re-checks under the lock before inserting. Once a property's
 * description is cached, every later call for that property returns that same instance.
 */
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
        /// <summary>
        /// Formatting with the invariant culture means the numeric defaults are always "0",
        /// whatever the current thread culture is.
        /// </summary>
        private static readonly string LongDefaultValue = 0L.ToString(CultureInfo.InvariantCulture);
        private static readonly string IntDefaultValue = 0.ToString(CultureInfo.InvariantCulture);
        /// <summary>
        /// A static cache; every access is made under bagsCacheLock.
        /// </summary>
        private static Dictionary<QuerableProperty, QuerablePropertyBag> bagsCache =
            new Dictionary<QuerableProperty, QuerablePropertyBag>();

        private static readonly object bagsCacheLock = new object();

        /// <summary>
        /// One instance of each validator is shared by every bag that uses it, instead of one per
        /// property.
        /// </summary>
        private static readonly DefaultValidator defaultValidator = new DefaultValidator();
        private static readonly OnlyNumbersValidator onlyNumbersValidator = new OnlyNumbersValidator();

        /// <summary>
        /// The setters are private and are assigned only inside GetOrCreate, before the bag is
        /// stored in the cache.
        /// </summary>
        public QuerableProperty Property { get; private set; }

        public QuerablePropertyType PropertyType { get; private set; }

        public IValidator PropertyValueValidator { get; private set; }

        public string PropertyDefaultValue { get; private set; }

        /// <summary>
        /// Because the constructor is private, GetOrCreate is the only way to get an instance.
        /// </summary>
        private QuerablePropertyBag()
        {
        }

        /// <summary>
        /// Returns the cached description, or builds and caches it on first request. Any property
        /// not listed below throws InvalidOperationException, and nothing is cached for it.
        /// </summary>
        public static QuerablePropertyBag GetOrCreate(QuerableProperty querableProperty)
        {
            // Fast path: the lock is held only for the lookup, so an already cached property
            // returns without building anything.
            QuerablePropertyBag qp = null;
            lock (bagsCacheLock)
            {
                if (bagsCache.TryGetValue(querableProperty, out qp))
                {
                    return qp;
                }
            }

            // The new bag is built outside the lock. Two threads asking for the same uncached
            // property can therefore each build one, and the second lock below decides which one
            // is kept.
            qp = new QuerablePropertyBag();

            switch (querableProperty)
            {
                // Text properties: the accept-all validator and an empty default.
                case QuerableProperty.Title:
                case QuerableProperty.URL:
                case QuerableProperty.Path:
                case QuerableProperty.RobotsDirective:
                case QuerableProperty.Html:
                case QuerableProperty.InnerText:
                case QuerableProperty.MetaDescription:
                case QuerableProperty.Authority:
                case QuerableProperty.H1:
                case QuerableProperty.H2:
                case QuerableProperty.H3:
                case QuerableProperty.H4:
                case QuerableProperty.H5:
                case QuerableProperty.H6:
                case QuerableProperty.AnyHeading:
                case QuerableProperty.PageLinks:
                case QuerableProperty.LinkAnchorText:
                case QuerableProperty.ImageAltAttribute:
                case QuerableProperty.ImageTitleAttribute:
                    // Property is assigned in each branch, so the default branch throws without
                    // having set any field.
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.String;
                    qp.PropertyValueValidator = defaultValidator;
                    qp.PropertyDefaultValue = string.Empty;
                    break;
                // Byte sizes are filtered as Long numbers, digits only.
                case QuerableProperty.Bytes:
                case QuerableProperty.ViewStateBytes:
                    // For example, the first GetOrCreate(Bytes) misses the cache and gets here,
                    // producing Long, the digits-only validator and "0". A second call returns
                    // that same object from the fast path.
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.Long;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = LongDefaultValue;
                    break;
                // Times, depths and counts are filtered as Int numbers, digits only.
                case QuerableProperty.TTFB:
                case QuerableProperty.FetchTime:
                case QuerableProperty.H1Count:
                case QuerableProperty.H2Count:
                case QuerableProperty.H3Count:
                case QuerableProperty.H4Count:
                case QuerableProperty.H5Count:
                case QuerableProperty.H6Count:
                case QuerableProperty.PageDepth:
                case QuerableProperty.ParseErrors:
                case QuerableProperty.HttpStatus:
                case QuerableProperty.PageImages:
                case QuerableProperty.NestedTables:
                case QuerableProperty.DomDepth:
                case QuerableProperty.DomElements:
                case QuerableProperty.Scripts:
                case QuerableProperty.BlockingScripts:
                case QuerableProperty.DuplicateScriptURLs:
                case QuerableProperty.CSSStyles:
                case QuerableProperty.BlockingCSSStyles:
                case QuerableProperty.DuplicateStyleURLs:
                    qp.Property = querableProperty;
                    qp.PropertyType = QuerablePropertyType.Int;
                    qp.PropertyValueValidator = onlyNumbersValidator;
                    qp.PropertyDefaultValue = IntDefaultValue;
                    break;
                default:
                    // Throwing happens before the cache insert, so an unsupported value never
                    // leaves a half-filled entry behind.
                    throw new InvalidOperationException("Not valid QuerableProperty value");
            }

            // The lookup is repeated because another thread may have inserted this key since the
            // first lock was released. Without the check, Dictionary.Add would throw
            // ArgumentException on the duplicate key.
            lock (bagsCacheLock)
            {
                QuerablePropertyBag existing;
                if (bagsCache.TryGetValue(querableProperty, out existing))
                {
                    // The instance built by this call is dropped, so every caller for the property
                    // ends up holding the same cached bag.
                    return existing;
                }

                bagsCache.Add(querableProperty, qp);
            }

            // This is reached only by the thread whose bag was actually added to the cache.
            return qp;
        }
    }
}
