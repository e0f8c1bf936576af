/*
 * Provides two description attributes that build their resource key from an enum member name with
 * a fixed prefix. They resolve that key in LocStrings through LocalizedDescriptionAttribute's
 * cached manager.
 */
namespace BrameVel.Spider.Helper
{
    using BrameVel.Spider.DB.Entities;

    public class QuerablePropertyLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public QuerablePropertyLocalizedDescriptionAttribute(QuerableProperty querableProperty, QuerablePropertyGroup querablePropertyGroup = QuerablePropertyGroup.None)
            : base("CFQuerableProp" + querableProperty.ToString(), typeof(LocStrings))
        {
            // The group defaults to QuerablePropertyGroup.None and only travels with the
            // attribute; it plays no part in the lookup.
            this.PropertyGroup = querablePropertyGroup;
        }

        public QuerablePropertyGroup PropertyGroup { get; private set; }
    }

    public class ExpressionOperatorLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
    {
        public ExpressionOperatorLocalizedDescriptionAttribute(ExpressionOperator expressionOperator)
            : base("CFOps" + expressionOperator.ToString(), typeof(LocStrings))
        {
        }
    }
}
