/*
 * Stand-in for the two hotkey calls of Windows' user32.dll that WinHotKey imports, built into
 * libuser32.so where there is no Windows. It keeps a table of registered hotkeys for this process:
 * a modifiers+key combination that another registration holds is refused, as the real call does.
 * No key presses reach it, so it posts no WM_HOTKEY.
 */
#include <stddef.h>

#define MAX_HOTKEYS 256

struct hotkey
{
    void *hWnd;
    int id;
    unsigned int modifiers;
    unsigned int vk;
    int used;
};

static struct hotkey table[MAX_HOTKEYS];

int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, unsigned int vk)
{
    int i, free_slot = -1;
    for (i = 0; i < MAX_HOTKEYS; i++)
    {
        if (!table[i].used)
        {
            if (free_slot < 0)
                free_slot = i;
        }
        else if (table[i].modifiers == fsModifiers && table[i].vk == vk)
            return 0;
    }
    if (free_slot < 0)
        return 0;
    table[free_slot].hWnd = hWnd;
    table[free_slot].id = id;
    table[free_slot].modifiers = fsModifiers;
    table[free_slot].vk = vk;
    table[free_slot].used = 1;
    return 1;
}

int UnregisterHotKey(void *hWnd, int id)
{
    int i;
    for (i = 0; i < MAX_HOTKEYS; i++)
    {
        if (table[i].used && table[i].hWnd == hWnd && table[i].id == id)
        {
            table[i].used = 0;
            return 1;
        }
    }
    return 0;
}
