/*
 * Stand-in for user32.dll, for the calls of the program's own code:
 * - RegisterDeviceNotification / UnregisterDeviceNotification, which USBDevice.RegisterDevice /
 *   UnRegisterDevice call. Windows then sends WM_DEVICECHANGE to the window when a device of the
 *   interface class comes or goes; here there is no Windows device manager, so no message comes:
 *   registering gives a handle (NULL without a window or filter), unregistering a handle succeeds.
 * - GetWindowLong / SetWindowLong, GetSystemMenu / DeleteMenu, which U4PPSLayoutForm and Login
 *   call when they load to add the window menu style and remove entries of the window menu:
 *   the window longs are kept here per window and index; Mono's windows have no window menu, so
 *   GetSystemMenu gives none (NULL) and DeleteMenu fails.
 * - ReleaseCapture / SendMessageA (WM_NCLBUTTONDOWN), with which Login lets the user drag its
 *   borderless window: Mono keeps its own mouse capture, and no Windows message queue takes the
 *   message, so the call does nothing and gives 0 (the window is not dragged).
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

#define MAX_LONGS 256

static struct { void *window; int index; int32_t value; } longs[MAX_LONGS];
static int longCount;

static int FindLong(void *window, int index)
{
    for (int i = 0; i < longCount; i++)
        if (longs[i].window == window && longs[i].index == index)
            return i;
    return -1;
}

int32_t GetWindowLong(void *window, int index)
{
    int i = FindLong(window, index);
    return i < 0 ? 0 : longs[i].value;
}

/* Gives the previous value; once the table is full, the value is not kept (0, as a failure). */
intptr_t SetWindowLong(void *window, int index, int32_t value)
{
    int i = FindLong(window, index);
    if (i < 0)
    {
        if (longCount == MAX_LONGS)
            return 0;
        i = longCount++;
        longs[i].window = window;
        longs[i].index = index;
        longs[i].value = 0;
    }
    int32_t previous = longs[i].value;
    longs[i].value = value;
    return previous;
}

int32_t GetSystemMenu(int32_t window, int32_t revert)
{
    return 0;
}

int32_t DeleteMenu(int32_t menu, int32_t position, int32_t flags)
{
    return menu != 0;
}

int32_t ReleaseCapture(void)
{
    return 1;
}

int32_t SendMessageA(int32_t window, int32_t message, int32_t wParam, int32_t lParam)
{
    return 0;
}
