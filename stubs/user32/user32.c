/* Stand-in for the two user32.dll calls of SearchDialog, loaded by Mono as libuser32.so.
 * There is no system menu here, so both do nothing. */
void *GetSystemMenu(void *hwnd, int revert)
{
    return 0;
}

int EnableMenuItem(void *menu, unsigned int item, unsigned int enable)
{
    return -1;
}
