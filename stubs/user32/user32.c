/*
 * Stand-in for Windows' user32.dll, which Mono on this host lacks: only SendMessage, which the
 * launcher's panels call with WM_NCLBUTTONDOWN and HT_CAPTION to have Windows drag the borderless
 * window. Here the X window manager does that work: the window it manages (the ancestor of the
 * form's X window that has WM_STATE) is handed to it with an EWMH _NET_WM_MOVERESIZE (MOVE) at the
 * pointer's root position, after the pointer grab is released. Without a window manager nothing
 * moves. Other messages are not handled. Returns 0.
 * Build: gcc -shared -fPIC -o libuser32.so stubs/user32/user32.c -lX11
 */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>

#define WM_NCLBUTTONDOWN 0xA1
#define HT_CAPTION 0x2
#define NET_WM_MOVERESIZE_MOVE 8

static Window ManagedWindow(Display *display, Window window)
{
    Atom atomState = XInternAtom(display, "WM_STATE", False);
    while (window != 0)
    {
        Atom typeActual = None;
        int formatActual;
        unsigned long countItems, countAfter;
        unsigned char *data = NULL;
        Window root, parent;
        Window *children = NULL;
        unsigned int countChildren;
        if (XGetWindowProperty(display, window, atomState, 0, 0, False, AnyPropertyType, &typeActual, &formatActual, &countItems, &countAfter, &data) == Success && data != NULL)
        {
            XFree(data);
        }
        if (typeActual != None)
        {
            return window;
        }
        if (!XQueryTree(display, window, &root, &parent, &children, &countChildren))
        {
            return 0;
        }
        if (children != NULL)
        {
            XFree(children);
        }
        window = parent == root ? 0 : parent;
    }
    return 0;
}

intptr_t SendMessage(intptr_t hWnd, int wMsg, int wParam, int lParam)
{
    Display *display;
    Window window, root, child;
    int rootX, rootY, windowX, windowY;
    unsigned int mask;
    XEvent event = { 0 };
    (void)lParam;
    if (wMsg != WM_NCLBUTTONDOWN || wParam != HT_CAPTION || (display = XOpenDisplay(NULL)) == NULL)
    {
        return 0;
    }
    root = DefaultRootWindow(display);
    window = ManagedWindow(display, (Window)hWnd);
    if (window != 0 && XQueryPointer(display, root, &root, &child, &rootX, &rootY, &windowX, &windowY, &mask))
    {
        XUngrabPointer(display, CurrentTime);
        event.xclient.type = ClientMessage;
        event.xclient.window = window;
        event.xclient.message_type = XInternAtom(display, "_NET_WM_MOVERESIZE", False);
        event.xclient.format = 32;
        event.xclient.data.l[0] = rootX;
        event.xclient.data.l[1] = rootY;
        event.xclient.data.l[2] = NET_WM_MOVERESIZE_MOVE;
        event.xclient.data.l[3] = Button1;
        event.xclient.data.l[4] = 1;
        XSendEvent(display, root, False, SubstructureRedirectMask | SubstructureNotifyMask, &event);
        XSync(display, False);
    }
    XCloseDisplay(display);
    return 0;
}
