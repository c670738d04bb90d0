/* Stand-in for the Windows shell32.dll on Linux: SHGetFileInfo, which Misterio asks for a
 * program's icon. There are no shell icons here, so it hands back an empty SHFILEINFO and 0,
 * and the caller falls back to its default icon. */
#include <string.h>

__attribute__((visibility("default")))
void *SHGetFileInfo(const char *pszPath, unsigned dwFileAttributes, void *psfi, unsigned cbFileInfo, unsigned uFlags)
{
    (void)pszPath; (void)dwFileAttributes; (void)uFlags;
    if (psfi && cbFileInfo) memset(psfi, 0, cbFileInfo);
    return 0;
}
