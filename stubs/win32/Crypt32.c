/*
 * Stand-in for CryptProtectData of Windows' Crypt32.dll (DPAPI), which RDPConnect (002) calls by P/Invoke
 * to protect the /password written into the .rdp file. Built as libCrypt32.so, found beside the program.
 *
 * DPAPI is not here: the data is masked with this machine's id (/etc/machine-id, the scope that
 * CRYPTPROTECT_LOCAL_MACHINE asks for) into a new buffer from malloc, which the caller frees with
 * Marshal.FreeHGlobal. The description, entropy and prompt are not used.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { unsigned int cbData; unsigned char *pbData; } DATA_BLOB;

int CryptProtectData(DATA_BLOB *pDataIn, const void *szDataDescr, DATA_BLOB *pOptionalEntropy, void *pvReserved,
                     void *pPromptStruct, unsigned int dwFlags, DATA_BLOB *pDataOut)
{
    char key[64] = "";
    size_t keylen = 0;
    FILE *f = fopen("/etc/machine-id", "r");
    if (f) { keylen = fread(key, 1, sizeof key, f); fclose(f); }
    if (keylen == 0) { strcpy(key, "localmachine"); keylen = strlen(key); }

    if (pDataIn == NULL || pDataOut == NULL) return 0;
    pDataOut->pbData = malloc(pDataIn->cbData ? pDataIn->cbData : 1);
    if (pDataOut->pbData == NULL) return 0;
    for (unsigned int i = 0; i < pDataIn->cbData; i++)
        pDataOut->pbData[i] = pDataIn->pbData[i] ^ (unsigned char)key[i % keylen];
    pDataOut->cbData = pDataIn->cbData;
    return 1;
}
