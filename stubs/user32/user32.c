/* Stand-in for the two user32 window calls of LevelNameDisplay (FindWindow, SetWindowText).
   The window is the Player's: FindWindow hands back its one handle, SetWindowText prints the
   title to stdout when it changes. */
#include <stdio.h>
#include <string.h>

static char title[1024];

void *FindWindow(const char *className, const char *windowName)
{
	return (void *)1;
}

int SetWindowText(void *hwnd, const char *text)
{
	if (strcmp(title, text) != 0)
	{
		snprintf(title, sizeof title, "%s", text);
		printf("Window title: %s\n", title);
		fflush(stdout);
	}
	return 1;
}
