/* Stand-in for the two Windows API calls of NativeMethods (user32), which Mono lacks. */

/* The same string gives the same number, in 0xC000 to 0xFFFF, in every process. */
int RegisterWindowMessage(const char *message)
{
    unsigned int hash = 5381;
    while (*message)
        hash = hash * 33 + (unsigned char)*message++;
    return 0xC000 + hash % 0x4000;
}

/* There is no window system to post to: nothing is sent. */
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}
