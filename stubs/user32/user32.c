/*
 * Stand-in for user32.dll: RegisterDeviceNotification / UnregisterDeviceNotification, which
 * USBDevice.RegisterDevice / UnRegisterDevice call. Windows then sends WM_DEVICECHANGE to the
 * window when a device of the interface class comes or goes; here there is no Windows device
 * manager, so no message comes: registering gives a handle (NULL without a window or filter),
 * unregistering a handle succeeds.
 */
#include <stdint.h>

static intptr_t registrations;

void *RegisterDeviceNotification(void *recipient, const void *filter, uint32_t flags)
{
    return recipient == 0 || filter == 0 ? 0 : (void *)++registrations;
}

int UnregisterDeviceNotification(void *handle)
{
    return handle != 0;
}
