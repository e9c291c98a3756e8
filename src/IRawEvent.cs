/*
 * Declares no members, so it only marks a type as a raw event.
 */
namespace Melrinix.X.Schreiber.FullOnCore.Entities
{
    public interface IRawEvent
    {
    }
}
