namespace BrameVel.Spider.DB.Entities
{
    /// <summary>
    /// Binary operators need a value to compare with; Unary ones need none.
    /// </summary>
    public enum ExpressionOperatorType
    {
        Binary,

        Unary,

        /// <summary>
        /// The name the filter editor uses for Binary: the operator takes a right operand.
        /// </summary>
        RightOperand = Binary,
    }
}
