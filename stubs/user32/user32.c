/* Stand-in for Windows' user32.dll clipboard calls (user32.dll does not exist on this platform).
 * Only the calls System.Win32 (002_Morphol/src/Win32.cs) makes: OpenClipboard,
 * EmptyClipboard, SetClipboardData, CloseClipboard; GetClipboardData reads back what was set.
 * The clipboard holds one format and its handle, in this process only; the handle is kept, never read.
 * Each call succeeds or fails as Win32's does: the clipboard must be open to use it, and another window
 * cannot open it while it is open.
 * Built by 002_Morphol/Morphol.csproj into libuser32.so, the name Mono probes for "user32.dll". */
#include <stddef.h>

static int clipboard_open;
static void *clipboard_window;
static unsigned int clipboard_format;
static void *clipboard_handle;

int OpenClipboard(void *window)
{
    if (clipboard_open && window != clipboard_window)
        return 0;
    clipboard_open = 1;
    clipboard_window = window;
    return 1;
}

int EmptyClipboard(void)
{
    if (!clipboard_open)
        return 0;
    clipboard_format = 0;
    clipboard_handle = NULL;
    return 1;
}

void *SetClipboardData(unsigned int format, void *handle)
{
    if (!clipboard_open)
        return NULL;
    clipboard_format = format;
    clipboard_handle = handle;
    return handle;
}

void *GetClipboardData(unsigned int format)
{
    if (!clipboard_open || format != clipboard_format)
        return NULL;
    return clipboard_handle;
}

int CloseClipboard(void)
{
    if (!clipboard_open)
        return 0;
    clipboard_open = 0;
    return 1;
}
