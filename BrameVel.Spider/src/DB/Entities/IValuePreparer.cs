/*
 * Turns a raw string into an object of the implementer's chosen type.
 */
namespace BrameVel.Spider.DB.Entities
{
    public interface IValuePreparer
    {
        object Prepare ( string value );
    }
}
