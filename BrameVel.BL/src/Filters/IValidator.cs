/*
 * Contract for a single yes-or-no validity check on one string value.
 */
namespace BrameVel.BL.Filters
{
    public interface IValidator
    {
        bool IsValid(string value);
    }
}
