/*
 * Stand-in for Windows' iphlpapi.dll (GetIpAddrTable, GetIpNetTable, CreateIpNetEntry,
 * DeleteIpNetEntry) working on Linux's own address and ARP tables, with the row layouts that
 * TemporaryIPAddressInput.cs declares. It also answers user32's SendMessage with 0, doing nothing.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <net/if_arp.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <unistd.h>

#define NO_ERROR 0
#define ERROR_ACCESS_DENIED 5
#define ERROR_GEN_FAILURE 31
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NOT_FOUND 1168

typedef struct {            /* MIB_IPADDRROW, 24 bytes */
    unsigned char addr[4];  /* network order */
    int index;
    unsigned char mask[4];
    int bcast;
    int reasm_size;
    unsigned short unused1, unused2;
} ipaddr_row;

typedef struct {            /* MIB_IPNETROW, 24 bytes */
    int index;
    int phys_len;
    unsigned char phys[8];
    unsigned char addr[4];
    int type;               /* 1 other, 2 invalid, 3 dynamic, 4 static */
} ipnet_row;

_Static_assert(sizeof(ipaddr_row) == 24, "MIB_IPADDRROW size");
_Static_assert(sizeof(ipnet_row) == 24, "MIB_IPNETROW size");

static int addr_cmp(const void *a, const void *b)
{
    return memcmp(((const ipaddr_row *)a)->addr, ((const ipaddr_row *)b)->addr, 4);
}

static int net_cmp(const void *a, const void *b)
{
    return memcmp(((const ipnet_row *)a)->addr, ((const ipnet_row *)b)->addr, 4);
}

/* Copies count rows of rowsize bytes into table (4-byte count, then rows), or asks for more. */
static int hand_out(void *table, int *size, const void *rows, int count, size_t rowsize)
{
    int needed = 4 + count * (int)rowsize;

    if (!size)
        return ERROR_INVALID_PARAMETER;
    if (!table || *size < needed) {
        *size = needed;
        return ERROR_INSUFFICIENT_BUFFER;
    }
    memcpy(table, &count, 4);
    if (count)
        memcpy((char *)table + 4, rows, count * rowsize);
    *size = needed;
    return NO_ERROR;
}

static int win_error(int err)
{
    switch (err) {
    case EPERM: case EACCES: return ERROR_ACCESS_DENIED;
    case EINVAL: case ENODEV: case ENXIO: return ERROR_INVALID_PARAMETER;
    case ENOENT: return ERROR_NOT_FOUND;
    default: return ERROR_GEN_FAILURE;
    }
}

int GetIpAddrTable(void *table, int *size, int order)
{
    struct ifaddrs *list, *ifa;
    ipaddr_row *rows = NULL;
    int count = 0, result;

    if (getifaddrs(&list) != 0)
        return win_error(errno);
    for (ifa = list; ifa; ifa = ifa->ifa_next) {
        ipaddr_row *row, *grown;
        if (!ifa->ifa_addr || ifa->ifa_addr->sa_family != AF_INET)
            continue;
        grown = realloc(rows, (count + 1) * sizeof *rows);
        if (!grown) {
            free(rows);
            freeifaddrs(list);
            return ERROR_GEN_FAILURE;
        }
        rows = grown;
        row = &rows[count++];
        memset(row, 0, sizeof *row);
        memcpy(row->addr, &((struct sockaddr_in *)ifa->ifa_addr)->sin_addr, 4);
        if (ifa->ifa_netmask)
            memcpy(row->mask, &((struct sockaddr_in *)ifa->ifa_netmask)->sin_addr, 4);
        if (ifa->ifa_flags & IFF_BROADCAST) {   /* address with the host part all ones */
            unsigned int a, m;
            memcpy(&a, row->addr, 4);
            memcpy(&m, row->mask, 4);
            row->bcast = (int)(a | ~m);
        }
        row->index = (int)if_nametoindex(ifa->ifa_name);
        row->reasm_size = 65535;
    }
    freeifaddrs(list);
    if (order && count > 1)
        qsort(rows, count, sizeof *rows, addr_cmp);
    result = hand_out(table, size, rows, count, sizeof *rows);
    free(rows);
    return result;
}

int GetIpNetTable(void *table, int *size, int order)
{
    FILE *f = fopen("/proc/net/arp", "r");
    ipnet_row *rows = NULL;
    char line[256], ip[64], hw[64], mask[64], dev[IF_NAMESIZE + 1];
    unsigned int hwtype, flags;
    int count = 0, result;

    if (!f)
        return win_error(errno);
    if (!fgets(line, sizeof line, f))   /* heading */
        line[0] = 0;
    while (fgets(line, sizeof line, f)) {
        ipnet_row *row, *grown;
        struct in_addr a;
        char *p;
        int n = 0;

        if (sscanf(line, "%63s %x %x %63s %63s %16s", ip, &hwtype, &flags, hw, mask, dev) != 6 ||
            inet_pton(AF_INET, ip, &a) != 1)
            continue;
        grown = realloc(rows, (count + 1) * sizeof *rows);
        if (!grown) {
            free(rows);
            fclose(f);
            return ERROR_GEN_FAILURE;
        }
        rows = grown;
        row = &rows[count++];
        memset(row, 0, sizeof *row);
        row->index = (int)if_nametoindex(dev);
        memcpy(row->addr, &a, 4);
        for (p = hw; n < 8 && *p; n++) {
            char *end;
            row->phys[n] = (unsigned char)strtoul(p, &end, 16);
            if (end == p)
                break;
            p = *end == ':' ? end + 1 : end;
        }
        row->phys_len = n;
        row->type = (flags & ATF_PERM) ? 4 : (flags & ATF_COM) ? 3 : 2;
    }
    fclose(f);
    if (order && count > 1)
        qsort(rows, count, sizeof *rows, net_cmp);
    result = hand_out(table, size, rows, count, sizeof *rows);
    free(rows);
    return result;
}

/* Fills req with the row's address and interface; returns a socket, or -1 with *err set. */
static int arp_request(const ipnet_row *row, struct arpreq *req, int *err)
{
    struct sockaddr_in *pa = (struct sockaddr_in *)&req->arp_pa;
    int fd;

    memset(req, 0, sizeof *req);
    if (!row || !if_indextoname((unsigned int)row->index, req->arp_dev)) {
        *err = ERROR_INVALID_PARAMETER;
        return -1;
    }
    pa->sin_family = AF_INET;
    memcpy(&pa->sin_addr, row->addr, 4);
    fd = socket(AF_INET, SOCK_DGRAM, 0);
    if (fd < 0)
        *err = win_error(errno);
    return fd;
}

int CreateIpNetEntry(void *arg)
{
    const ipnet_row *row = arg;
    struct arpreq req;
    struct ifreq ifr;
    int fd, err = NO_ERROR;

    if (!row || row->phys_len <= 0 || row->phys_len > 8)
        return ERROR_INVALID_PARAMETER;
    if ((fd = arp_request(row, &req, &err)) < 0)
        return err;
    /* the kernel wants the interface's own hardware type in arp_ha */
    memset(&ifr, 0, sizeof ifr);
    memcpy(ifr.ifr_name, req.arp_dev, sizeof ifr.ifr_name);
    req.arp_ha.sa_family = ioctl(fd, SIOCGIFHWADDR, &ifr) == 0 ? ifr.ifr_hwaddr.sa_family : ARPHRD_ETHER;
    memcpy(req.arp_ha.sa_data, row->phys, row->phys_len);
    req.arp_flags = ATF_PERM | ATF_COM;
    if (ioctl(fd, SIOCSARP, &req) != 0)
        err = win_error(errno);
    close(fd);
    return err;
}

int DeleteIpNetEntry(void *arg)
{
    struct arpreq req;
    int fd, err = NO_ERROR;

    if ((fd = arp_request(arg, &req, &err)) < 0)
        return err;
    if (ioctl(fd, SIOCDARP, &req) != 0)
        err = win_error(errno);
    close(fd);
    return err;
}

/* user32's SendMessage: no window to message here. */
unsigned int SendMessage(void *window, unsigned int msg, unsigned int wparam, unsigned int lparam)
{
    (void)window; (void)msg; (void)wparam; (void)lparam;
    return 0;
}
