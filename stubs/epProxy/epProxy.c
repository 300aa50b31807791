/*
 * Stand-in for epProxy.dll, the maker's native Windows library that sets the enterprise proxy
 * (IsEnterprisePortCome.c_setProxy and c_setProxy2). It checks the address, prints the proxy it
 * took on standard error and returns 0; it changes no system setting. Any other input: non-zero.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int c_setProxy(const char *addr, int port)
{
    const char *c;
    if (addr == NULL || *addr == '\0' || port < 1 || port > 65535)
    {
        return 1;
    }
    for (c = addr; *c != '\0'; c++)
    {
        if (isspace((unsigned char)*c) || *c == ':')
        {
            return 1;
        }
    }
    fprintf(stderr, "epProxy: proxy %s:%d\n", addr, port);
    return 0;
}

int c_setProxy2(const char *addr_port)
{
    char host[256];
    const char *colon;
    char *end;
    long port;
    if (addr_port == NULL || (colon = strrchr(addr_port, ':')) == NULL
        || (size_t)(colon - addr_port) >= sizeof host || !isdigit((unsigned char)colon[1]))
    {
        return 1;
    }
    port = strtol(colon + 1, &end, 10);
    if (*end != '\0' || port > 65535)
    {
        return 1;
    }
    memcpy(host, addr_port, (size_t)(colon - addr_port));
    host[colon - addr_port] = '\0';
    return c_setProxy(host, (int)port);
}
