/*
 * Marker type the raw-event service accepts as an add request.
 */
namespace Melrinix.X.Schreiber.FullOnCore
{
    public interface IAddRawEventRequest
    {
    }
}
