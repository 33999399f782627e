/*
 * Stand-in for the Windows VMWH.dll, which asks the graphics card for its video memory.
 * This one reads the text file named by the environment variable VMWH_CARDS instead: each
 * non-empty line is one card, "localFree localTotal systemFree systemTotal" in bytes; a line
 * with only the first two numbers is a card without system video memory. The file is read
 * anew on every call, so editing it moves the meters.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int initialized;

/* Returns the number of cards, or -1 when the file cannot be read; card id's numbers go to
   values and how many of them were read to *count. */
static int ReadCards(int id, int values[4], int *count)
{
	const char *path = getenv("VMWH_CARDS");
	FILE *file = path ? fopen(path, "r") : NULL;
	char line[256];
	int cards = 0;

	if (file == NULL)
		return -1;
	while (fgets(line, sizeof line, file))
	{
		if (strspn(line, " \t\r\n") == strlen(line))
			continue;
		if (cards++ == id)
			*count = sscanf(line, "%d %d %d %d", &values[0], &values[1], &values[2], &values[3]);
	}
	fclose(file);
	return cards;
}

/* Reads the free and total pair that starts at values[first]. */
static int GetVideoRam(int id, int first, int *freeBytes, int *totalBytes)
{
	int values[4], count = 0;

	if (!initialized || id < 0 || ReadCards(id, values, &count) <= id || count < first + 2)
		return 0;
	*freeBytes = values[first];
	*totalBytes = values[first + 1];
	return 1;
}

int Init(void)
{
	initialized = ReadCards(-1, NULL, NULL) >= 0;
	return initialized;
}

int GetCardCount(void)
{
	int cards = ReadCards(-1, NULL, NULL);
	return cards < 0 ? 0 : cards;
}

int GetLocalVideoRam(int id, int *freeBytes, int *totalBytes)
{
	return GetVideoRam(id, 0, freeBytes, totalBytes);
}

int GetSystemVideoRam(int id, int *freeBytes, int *totalBytes)
{
	return GetVideoRam(id, 2, freeBytes, totalBytes);
}

int Close(void)
{
	initialized = 0;
	return 1;
}
