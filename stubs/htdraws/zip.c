/* Stand-in for htdraws.dll: ZipFile / UnZipFile, done for real through Debian's minizip (zlib).
 * Used by the database backup/restore, the e-mail export and the import. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>
#include <dirent.h>
#include <sys/stat.h>
#include <minizip/zip.h>
#include <minizip/unzip.h>
#include "htdraws.h"

#define CHUNK 65536

/* The program writes Windows paths (cwd + "\\ssp.cfg"); MONO_IOMAP=all maps them for managed
 * code only, so the same is done here: backslashes become slashes, and each part that does not
 * exist as written is looked up without regard to letter case. */
static void map_path(const char *in, char *out, size_t size)
{
	char tmp[4096];
	size_t i, n = strlen(in);
	if (n >= sizeof(tmp))
		n = sizeof(tmp) - 1;
	for (i = 0; i < n; i++)
		tmp[i] = in[i] == '\\' ? '/' : in[i];
	tmp[n] = 0;
	out[0] = 0;
	if (tmp[0] == '/')
		strcpy(out, "/");
	char *save = NULL;
	for (char *part = strtok_r(tmp, "/", &save); part; part = strtok_r(NULL, "/", &save)) {
		char dir[4096];
		snprintf(dir, sizeof(dir), "%s", out[0] ? out : ".");
		size_t len = strlen(out);
		if (len > 0 && out[len - 1] != '/' && len + 1 < size)
			strcat(out, "/");
		char cand[4096];
		snprintf(cand, sizeof(cand), "%s%s", out, part);
		struct stat st;
		if (stat(cand, &st) != 0) {
			DIR *d = opendir(dir);
			if (d) {
				struct dirent *e;
				while ((e = readdir(d)) != NULL) {
					if (strcasecmp(e->d_name, part) == 0) {
						part = e->d_name;
						break;
					}
				}
				if (strlen(out) + strlen(part) < size)
					strcat(out, part);
				closedir(d);
				continue;
			}
		}
		if (strlen(out) + strlen(part) < size)
			strcat(out, part);
	}
}

static const char *base_name(const char *p)
{
	const char *b = p;
	for (; *p; p++)
		if (*p == '/' || *p == '\\')
			b = p + 1;
	return b;
}

static long file_size(const char *path)
{
	struct stat st;
	return stat(path, &st) == 0 ? (long)st.st_size : 0;
}

/* Packs the file Src into the archive Targ (created anew, the entry named after Src's file
 * name). Ret is the archive's size, 0 when it could not be written. */
EXPORT void ZipFile(const char *Src, const char *Targ, int *Ret)
{
	char src[4096], targ[4096];
	*Ret = 0;
	if (!Src || !Targ)
		return;
	map_path(Src, src, sizeof(src));
	map_path(Targ, targ, sizeof(targ));
	FILE *in = fopen(src, "rb");
	if (!in)
		return;
	zipFile zf = zipOpen64(targ, APPEND_STATUS_CREATE);
	if (!zf) {
		fclose(in);
		return;
	}
	zip_fileinfo zi;
	memset(&zi, 0, sizeof(zi));
	struct stat st;
	if (stat(src, &st) == 0) {
		struct tm tm;
		localtime_r(&st.st_mtime, &tm);
		zi.tmz_date.tm_sec = tm.tm_sec;
		zi.tmz_date.tm_min = tm.tm_min;
		zi.tmz_date.tm_hour = tm.tm_hour;
		zi.tmz_date.tm_mday = tm.tm_mday;
		zi.tmz_date.tm_mon = tm.tm_mon;
		zi.tmz_date.tm_year = tm.tm_year + 1900;
	}
	int ok = zipOpenNewFileInZip64(zf, base_name(src), &zi, NULL, 0, NULL, 0, NULL,
		Z_DEFLATED, Z_DEFAULT_COMPRESSION, st.st_size >= 0xffffffffL) == ZIP_OK;
	char *buf = malloc(CHUNK);
	size_t n;
	while (ok && (n = fread(buf, 1, CHUNK, in)) > 0)
		ok = zipWriteInFileInZip(zf, buf, (unsigned)n) == ZIP_OK;
	if (ferror(in))
		ok = 0;
	free(buf);
	fclose(in);
	if (zipCloseFileInZip(zf) != ZIP_OK)
		ok = 0;
	if (zipClose(zf, NULL) != ZIP_OK)
		ok = 0;
	if (ok)
		*Ret = (int)file_size(targ);
	else
		unlink(targ);
}

static int extract_current(unzFile uf, const char *path)
{
	if (unzOpenCurrentFile(uf) != UNZ_OK)
		return 0;
	FILE *out = fopen(path, "wb");
	int ok = out != NULL;
	char *buf = malloc(CHUNK);
	int n = 0;
	while (ok && (n = unzReadCurrentFile(uf, buf, CHUNK)) > 0)
		ok = fwrite(buf, 1, n, out) == (size_t)n;
	if (n < 0)
		ok = 0;
	free(buf);
	if (out && fclose(out) != 0)
		ok = 0;
	if (unzCloseCurrentFile(uf) != UNZ_OK)
		ok = 0;
	if (!ok)
		unlink(path);
	return ok;
}

/* Unpacks the archive Src and returns the path of the (first) file it held. With
 * IgnoreZipFileName 0 every entry goes into the working directory under its stored name (the
 * database restore); with 1 the stored name is ignored and the first entry goes to a new file in
 * the temporary folder, which the caller deletes after reading (the import). Ret is the archive's
 * size on success, -1 when Src is no zip archive, 0 when unpacking failed. The string is
 * allocated with malloc: the marshaller frees it. */
EXPORT char *UnZipFile(const char *Src, int *Ret, int IgnoreZipFileName)
{
	char src[4096], first[4096] = "";
	*Ret = 0;
	if (!Src)
		return strdup("");
	map_path(Src, src, sizeof(src));
	unzFile uf = unzOpen64(src);
	if (!uf) {
		*Ret = -1;
		return strdup("");
	}
	int ok = 1, count = 0;
	for (int r = unzGoToFirstFile(uf); ok && r == UNZ_OK; r = unzGoToNextFile(uf)) {
		char name[1024];
		unz_file_info64 info;
		if (unzGetCurrentFileInfo64(uf, &info, name, sizeof(name), NULL, 0, NULL, 0) != UNZ_OK) {
			ok = 0;
			break;
		}
		const char *bn = base_name(name);
		if (*bn == 0)
			continue; /* a folder entry */
		char path[4096];
		if (IgnoreZipFileName) {
			const char *tmpdir = getenv("TMPDIR");
			const char *ext = strrchr(bn, '.');
			snprintf(path, sizeof(path), "%s/htdraws-unzip-XXXXXX%s", tmpdir && *tmpdir ? tmpdir : "/tmp", ext ? ext : "");
			int fd = mkstemps(path, ext ? (int)strlen(ext) : 0);
			if (fd < 0) {
				ok = 0;
				break;
			}
			close(fd);
		} else {
			char cwd[4096];
			if (!getcwd(cwd, sizeof(cwd)))
				strcpy(cwd, ".");
			snprintf(path, sizeof(path), "%s/%s", cwd, bn);
		}
		ok = extract_current(uf, path);
		if (ok && count++ == 0)
			snprintf(first, sizeof(first), "%s", path);
		if (IgnoreZipFileName)
			break;
	}
	unzClose(uf);
	if (ok && count > 0) {
		*Ret = (int)file_size(src);
		return strdup(first);
	}
	return strdup("");
}
