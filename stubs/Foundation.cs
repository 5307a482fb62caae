// Stand-in for the Windows Bluetooth LE API (Windows.Foundation): the event handler type.
namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}
