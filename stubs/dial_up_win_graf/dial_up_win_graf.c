/*
 * Stand-in for dial_up_win_graf.dll, the native dial-up library behind dial_up_net_win_graf.dial_up.
 * Not the real DLL: there is no modem here, so dialing an entry takes its name as the name of a
 * network interface of this machine (lo, eth0, ...). The connection is up when that interface is up
 * and has an IPv4 address; its addresses are then the interface's address and netmask, the gateway
 * of the default route through it (/proc/net/route) and the first nameserver in /etc/resolv.conf
 * (0.0.0.0 where there is none).
 * Commands: 1 dial, 2 hang up. Status: 0 disconnected, 1 connected, 2 dial failed.
 * Gateway ("WG") link: no login; while communication is on, a thread checks the link about every
 * 200 ms by a TCP connect to ping address:port_id. Gateway status: 0 not checked or communication off,
 * 1 the last check connected, 2 it failed.
 * find_window looks through the window tree of the X display in DISPLAY for a window named title.
 * Result codes: 0 success, 1 bad argument, 2 thread already running, 3 not connected,
 * 4 no such window or no display.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

enum { RESULT_OK, RESULT_BAD_ARGUMENT, RESULT_RUNNING, RESULT_NOT_CONNECTED, RESULT_NOT_FOUND };
enum { CMD_NONE, CMD_DIAL, CMD_HANG_UP };
enum { STATUS_DISCONNECTED, STATUS_CONNECTED, STATUS_DIAL_FAILED };
enum { WG_OFF, WG_CONNECTED, WG_FAILED };

#define TEXT_MAX 256

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uint8_t command, status;
static char entry[TEXT_MAX], user[TEXT_MAX], password[TEXT_MAX], domain[TEXT_MAX];
static char ip[INET_ADDRSTRLEN], mask[INET_ADDRSTRLEN], gateway[INET_ADDRSTRLEN], dns[INET_ADDRSTRLEN];
static pthread_t dial_thread;
static volatile int dial_running;
static char wg_user[TEXT_MAX], wg_password[TEXT_MAX];
static struct in_addr wg_ping;
static uint16_t wg_port;
static uint8_t wg_status;
static int wg_comm;
static pthread_t wg_thread;
static volatile int wg_running;

static void keep(char *dst, const char *src) { snprintf(dst, TEXT_MAX, "%s", src ? src : ""); }

static void hang_up(void)
{
    status = STATUS_DISCONNECTED;
    ip[0] = mask[0] = gateway[0] = dns[0] = '\0';
}

static void read_gateway(void)
{
    char line[256], name[64];
    unsigned destination, address;
    FILE *f = fopen("/proc/net/route", "r");
    strcpy(gateway, "0.0.0.0");
    if (!f) return;
    while (fgets(line, sizeof line, f))
        if (sscanf(line, "%63s %x %x", name, &destination, &address) == 3 && destination == 0 && strcmp(name, entry) == 0) {
            struct in_addr a = { address };
            inet_ntop(AF_INET, &a, gateway, sizeof gateway);
            break;
        }
    fclose(f);
}

static void read_dns(void)
{
    char line[256], address[64];
    struct in_addr a;
    FILE *f = fopen("/etc/resolv.conf", "r");
    strcpy(dns, "0.0.0.0");
    if (!f) return;
    while (fgets(line, sizeof line, f))
        if (sscanf(line, " nameserver %63s", address) == 1 && inet_pton(AF_INET, address, &a) == 1) {
            strcpy(dns, address);
            break;
        }
    fclose(f);
}

static void dial(void)
{
    struct ifaddrs *list, *i;
    hang_up();
    status = STATUS_DIAL_FAILED;
    if (getifaddrs(&list) != 0) return;
    for (i = list; i; i = i->ifa_next)
        if (i->ifa_addr && i->ifa_addr->sa_family == AF_INET && (i->ifa_flags & IFF_UP) && strcmp(i->ifa_name, entry) == 0) {
            inet_ntop(AF_INET, &((struct sockaddr_in *)i->ifa_addr)->sin_addr, ip, sizeof ip);
            inet_ntop(AF_INET, &((struct sockaddr_in *)i->ifa_netmask)->sin_addr, mask, sizeof mask);
            read_gateway();
            read_dns();
            status = STATUS_CONNECTED;
            break;
        }
    freeifaddrs(list);
}

static void *dial_worker(void *unused)
{
    while (dial_running) {
        pthread_mutex_lock(&lock);
        if (command == CMD_DIAL) dial();
        else if (command == CMD_HANG_UP) hang_up();
        command = CMD_NONE;
        pthread_mutex_unlock(&lock);
        usleep(20000);
    }
    return NULL;
}

static uint8_t copy_address(const char *address, char *buffer, uint8_t *len)
{
    pthread_mutex_lock(&lock);
    uint8_t result = status == STATUS_CONNECTED ? RESULT_OK : RESULT_NOT_CONNECTED;
    *len = result == RESULT_OK ? strlen(address) : 0;
    memcpy(buffer, address, *len);
    pthread_mutex_unlock(&lock);
    return result;
}

uint8_t get_command(void) { return command; }

uint8_t set_command(uint8_t cmd)
{
    pthread_mutex_lock(&lock);
    command = cmd;
    pthread_mutex_unlock(&lock);
    return RESULT_OK;
}

uint8_t get_status(void) { return status; }

uint8_t set_parameter(const char *entry_name, const char *user_name, const char *pass, const char *domain_name)
{
    if (!entry_name || !*entry_name) return RESULT_BAD_ARGUMENT;
    pthread_mutex_lock(&lock);
    keep(entry, entry_name);
    keep(user, user_name);
    keep(password, pass);
    keep(domain, domain_name);
    pthread_mutex_unlock(&lock);
    return RESULT_OK;
}

uint8_t start_thread(void)
{
    if (dial_running) return RESULT_RUNNING;
    dial_running = 1;
    pthread_create(&dial_thread, NULL, dial_worker, NULL);
    return RESULT_OK;
}

uint8_t stop_thread(void)
{
    if (dial_running) {
        dial_running = 0;
        pthread_join(dial_thread, NULL);
    }
    pthread_mutex_lock(&lock);
    hang_up();
    pthread_mutex_unlock(&lock);
    return RESULT_OK;
}

uint8_t get_ip(char *buffer, uint8_t *len) { return copy_address(ip, buffer, len); }
uint8_t get_mask(char *buffer, uint8_t *len) { return copy_address(mask, buffer, len); }
uint8_t get_gateway(char *buffer, uint8_t *len) { return copy_address(gateway, buffer, len); }
uint8_t get_dns(char *buffer, uint8_t *len) { return copy_address(dns, buffer, len); }

static int parse_ip(const uint8_t *text, struct in_addr *address)
{
    return text && inet_pton(AF_INET, (const char *)text, address) == 1;
}

static uint8_t check_link(struct in_addr address, uint16_t port)
{
    struct sockaddr_in to = { .sin_family = AF_INET, .sin_port = htons(port), .sin_addr = address };
    struct pollfd p = { .fd = socket(AF_INET, SOCK_STREAM | SOCK_NONBLOCK, 0), .events = POLLOUT };
    int error = 1;
    socklen_t size = sizeof error;
    if (p.fd < 0) return WG_FAILED;
    if (connect(p.fd, (struct sockaddr *)&to, sizeof to) == 0) error = 0;
    else if (errno == EINPROGRESS && poll(&p, 1, 150) == 1) getsockopt(p.fd, SOL_SOCKET, SO_ERROR, &error, &size);
    close(p.fd);
    return error ? WG_FAILED : WG_CONNECTED;
}

static void *wg_worker(void *unused)
{
    while (wg_running) {
        pthread_mutex_lock(&lock);
        int comm = wg_comm;
        struct in_addr address = wg_ping;
        uint16_t port = wg_port;
        pthread_mutex_unlock(&lock);
        if (comm) {
            uint8_t checked = check_link(address, port);
            pthread_mutex_lock(&lock);
            if (wg_comm) wg_status = checked;
            pthread_mutex_unlock(&lock);
        }
        usleep(200000);
    }
    return NULL;
}

uint8_t set_parameter_WG(const uint8_t *user_name, const uint8_t *pass, const uint8_t *ip_text, uint16_t port_id)
{
    struct in_addr address;
    if (!parse_ip(ip_text, &address)) return RESULT_BAD_ARGUMENT;
    pthread_mutex_lock(&lock);
    keep(wg_user, (const char *)user_name);
    keep(wg_password, (const char *)pass);
    wg_ping = address;
    wg_port = port_id;
    pthread_mutex_unlock(&lock);
    return RESULT_OK;
}

uint8_t set_new_ping_ip_addr(const uint8_t *ip_text)
{
    struct in_addr address;
    if (!parse_ip(ip_text, &address)) return RESULT_BAD_ARGUMENT;
    pthread_mutex_lock(&lock);
    wg_ping = address;
    pthread_mutex_unlock(&lock);
    return RESULT_OK;
}

uint8_t start_thread_WG(void)
{
    pthread_mutex_lock(&lock);
    wg_comm = 1;
    pthread_mutex_unlock(&lock);
    if (!wg_running) {
        wg_running = 1;
        pthread_create(&wg_thread, NULL, wg_worker, NULL);
    }
    return RESULT_OK;
}

uint8_t get_status_WG(void) { return wg_status; }

uint8_t stop_WG_comm(void)
{
    pthread_mutex_lock(&lock);
    wg_comm = 0;
    wg_status = WG_OFF;
    pthread_mutex_unlock(&lock);
    return RESULT_OK;
}

uint8_t stop_thread_WG(void)
{
    if (wg_running) {
        wg_running = 0;
        pthread_join(wg_thread, NULL);
    }
    wg_status = WG_OFF;
    return RESULT_OK;
}

/* A window can go away while the tree is read: its errors are passed over. */
static int ignore_error(Display *display, XErrorEvent *error) { return 0; }

static Window find_named(Display *display, Window window, const char *title)
{
    char *name = NULL;
    Window root, parent, *children = NULL, found = None;
    unsigned count = 0, i;
    if (XFetchName(display, window, &name) && name) {
        int same = strcmp(name, title) == 0;
        XFree(name);
        if (same) return window;
    }
    if (!XQueryTree(display, window, &root, &parent, &children, &count)) return None;
    for (i = 0; i < count && found == None; i++) found = find_named(display, children[i], title);
    if (children) XFree(children);
    return found;
}

/* show_way as ShowWindow's codes: 0 hides, 2, 6 and 7 minimize, any other shows and raises. */
uint8_t find_window(const char *title, uint8_t show_way)
{
    Display *display = XOpenDisplay(NULL);
    Window window;
    if (!display) return RESULT_NOT_FOUND;
    XSetErrorHandler(ignore_error);
    window = title ? find_named(display, DefaultRootWindow(display), title) : None;
    if (window != None) {
        if (show_way == 0) XUnmapWindow(display, window);
        else if (show_way == 2 || show_way == 6 || show_way == 7) XIconifyWindow(display, window, DefaultScreen(display));
        else XMapRaised(display, window);
        XSync(display, False);
    }
    XCloseDisplay(display);
    return window != None ? RESULT_OK : RESULT_NOT_FOUND;
}
