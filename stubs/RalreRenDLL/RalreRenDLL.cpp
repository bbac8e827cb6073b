// Stand-in for RalreRenDLL, the maker's native camera library, which can't be had here.
// It exports the functions of src/RalreRen/DLL.cs that the wrappers call, and does their work on
// the producer and the cameras that a plain-text producer file describes, and on plain-text .guf
// update files; README.md gives both formats. Built by g++ into libRalreRenDLL.so.
#include <algorithm>
#include <chrono>
#include <cstdarg>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <deque>
#include <fstream>
#include <map>
#include <mutex>
#include <sstream>
#include <string>
#include <thread>
#include <vector>
#include <sys/stat.h>

#define API extern "C" __attribute__((visibility("default")))

// The C# enums of GenICamFWUpdateWrapper.cs, in their declaration order.
enum Result { OK, UnknownError, InvalidObject, InvalidArgs, InvalidFile, NotOpened, StillOpened, IOError, NotImplemented, AccessDenied, Timeout, AccessError };
enum CallbackType { Begin, Step, Partial, Success, Error };
enum LogAttr { Location, Timestamp };
enum LogLevel { None, Critical, LError, Warning, Info, Debug, All };
enum AccessMode { NI, NA, WO, RO, RW };
enum AccessStatus { Unknown, ReadWrite, ReadOnly, NoAccess, Busy, OpenReadWrite, OpenReadonly };
enum NodeType { TUnknown, Integer, Enumeration, Float, Boolean, String, Command, EnumEntryType };

static const char* resultNames[] = { "OK", "UnknownError", "InvalidObject", "InvalidArgs", "InvalidFile", "NotOpened", "StillOpened", "IOError", "NotImplemented", "AccessDenied", "Timeout", "AccessError" };
static const char* levelNames[] = { "None", "Critical", "Error", "Warning", "Info", "Debug", "All" };
static const char* accessNames[] = { "NI", "NA", "WO", "RO", "RW" };
static const char* statusNames[] = { "Unknown", "ReadWrite", "ReadOnly", "NoAccess", "Busy" };
static const char* typeNames[] = { "Unknown", "Integer", "Enumeration", "Float", "Boolean", "String", "Command" };

struct Entry { std::string name; int64_t value; int index; };

struct Feature
{
    std::string name;
    int type, access, index;
    std::string str;                // String value
    int64_t ival = 0;               // Integer, Boolean, Enumeration value
    double dval = 0, min = 0, max = 0, inc = 0;
    std::vector<Entry> entries;
    std::string buf;                // string form handed out by GetValue_String
    std::chrono::steady_clock::time_point doneAt;
};

struct Camera
{
    std::string key, id, displayName, tlType;
    int status = ReadWrite;
    uint64_t tsFreq = 1000000000;
    std::deque<Feature> features;
    std::vector<uint8_t> memory = std::vector<uint8_t>(65536);

    Feature* find(const std::string& name)
    {
        for (auto& f : features)
            if (f.name == name) return &f;
        return nullptr;
    }
    std::string& val(const char* name) { return find(name)->str; }
};

struct Iface { std::deque<Camera> cameras; };
struct Transport { std::string path, tlType, displayName; std::deque<Iface> ifaces; int listed = 0; };
struct Interface { Transport* tl; int index; int listed = 0; };
struct Device { Camera* cam; int index; };
struct Updater { std::string file; std::vector<std::pair<std::string, std::string>> info; };
struct UpdaterList { std::vector<Updater*> updaters; };
typedef void (*UpdateCallback)(int type, const char* text, int ms, void* user);

// ---------- library state ----------
static std::mutex stateMtx, logMtx;
static std::map<std::string, std::string> updatedVersions;   // camera key -> version after an update
static std::string cacheDir;
static bool cacheEnable = false;
static int logLevel = All;
static bool logAttrs[2] = { false, false };
static FILE* logFile = nullptr;
static int accessWaitMbps = 0;

static std::string winPath(const char* p)
{
    std::string s = p ? p : "";
    std::replace(s.begin(), s.end(), '\\', '/');
    return s;
}

#define LOG(level, ...) logMessage(level, __func__, __VA_ARGS__)
static void logMessage(int level, const char* where, const char* fmt, ...)
{
    std::lock_guard<std::mutex> g(logMtx);
    if (!logFile || level > logLevel) return;
    char msg[1024];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(msg, sizeof msg, fmt, ap);
    va_end(ap);
    if (logAttrs[Timestamp])
    {
        auto now = std::chrono::system_clock::now();
        time_t t = std::chrono::system_clock::to_time_t(now);
        char ts[32];
        strftime(ts, sizeof ts, "%Y-%m-%d %H:%M:%S", localtime(&t));
        fprintf(logFile, "%s.%03d,", ts, (int)(std::chrono::duration_cast<std::chrono::milliseconds>(now.time_since_epoch()).count() % 1000));
    }
    fprintf(logFile, "%s,", levelNames[level]);
    if (logAttrs[Location]) fprintf(logFile, "%s,", where);
    fputc('"', logFile);
    for (char* c = msg; *c; c++)
    {
        if (*c == '"') fputc('"', logFile);
        fputc(*c, logFile);
    }
    fputs("\"\n", logFile);
    fflush(logFile);
}

// Simulates a link of the set speed for the given number of bytes.
static void accessWait(size_t bytes)
{
    int mbps = accessWaitMbps;
    if (mbps > 0) std::this_thread::sleep_for(std::chrono::microseconds(bytes * 8 / mbps));
}

// ---------- plain-text files: [Section] lines and key = value lines, '#' starts a comment line ----------
typedef std::vector<std::pair<std::string, std::vector<std::pair<std::string, std::string>>>> Sections;

static std::string trim(const std::string& s)
{
    size_t b = s.find_first_not_of(" \t\r"), e = s.find_last_not_of(" \t\r");
    return b == std::string::npos ? "" : s.substr(b, e - b + 1);
}

static Result readSections(const std::string& path, Sections& out)
{
    std::ifstream in(path);
    if (!in) return IOError;
    std::string line;
    while (std::getline(in, line))
    {
        line = trim(line);
        if (line.empty() || line[0] == '#') continue;
        if (line.front() == '[' && line.back() == ']')
        {
            out.push_back({ line.substr(1, line.size() - 2), {} });
            continue;
        }
        size_t eq = line.find('=');
        if (eq == std::string::npos || out.empty()) return InvalidFile;
        out.back().second.push_back({ trim(line.substr(0, eq)), trim(line.substr(eq + 1)) });
    }
    return out.empty() ? InvalidFile : OK;
}

static int indexOf(const char* const* names, int count, const std::string& name)
{
    for (int i = 0; i < count; i++)
        if (name == names[i]) return i;
    return -1;
}

static Feature& addFeature(Camera& cam, const std::string& name, int type, int access)
{
    cam.features.push_back(Feature());
    Feature& f = cam.features.back();
    f.name = name;
    f.type = type;
    f.access = access;
    f.index = (int)cam.features.size() - 1;
    return f;
}

// "Name Type Access ..." as README.md gives it.
static bool parseFeature(Camera& cam, const std::string& line)
{
    std::istringstream in(line);
    std::string name, typeName, accessName;
    in >> name >> typeName >> accessName;
    int type = indexOf(typeNames, 7, typeName), access = indexOf(accessNames, 5, accessName);
    if (name.empty() || type <= 0 || access < 0 || cam.find(name)) return false;
    Feature& f = addFeature(cam, name, type, access);
    std::string word;
    switch (type)
    {
    case Integer:
    case Float:
        if (!(in >> f.dval >> f.min >> f.max >> f.inc)) return false;
        f.ival = (int64_t)f.dval;
        return true;
    case Boolean:
        in >> word;
        f.ival = (word == "1" || word == "true");
        return word == "1" || word == "0" || word == "true" || word == "false";
    case String:
        std::getline(in, f.str);
        f.str = trim(f.str);
        return true;
    case Enumeration:
    {
        std::string current;
        in >> current;
        while (in >> word)
        {
            size_t eq = word.find('=');
            if (eq == std::string::npos) return false;
            f.entries.push_back({ word.substr(0, eq), atoll(word.c_str() + eq + 1), (int)f.entries.size() });
            if (f.entries.back().name == current) f.ival = f.entries.back().value;
        }
        return std::any_of(f.entries.begin(), f.entries.end(), [&](const Entry& e) { return e.name == current; });
    }
    }
    return true;   // Command
}

static Result parseProducer(const std::string& path, Transport& tl)
{
    Sections sections;
    Result r = readSections(path, sections);
    if (r != OK) return r;
    if (sections[0].first != "Producer") return InvalidFile;
    for (auto& kv : sections[0].second)
    {
        if (kv.first == "TLType") tl.tlType = kv.second;
        else if (kv.first == "DisplayName") tl.displayName = kv.second;
        else return InvalidFile;
    }
    for (size_t i = 1; i < sections.size(); i++)
    {
        if (sections[i].first == "Interface" && sections[i].second.empty())
        {
            tl.ifaces.push_back(Iface());
            continue;
        }
        if (sections[i].first != "Camera" || tl.ifaces.empty()) return InvalidFile;
        tl.ifaces.back().cameras.push_back(Camera());
        Camera& cam = tl.ifaces.back().cameras.back();
        addFeature(cam, "DeviceModelName", String, RO);
        addFeature(cam, "DeviceVendorName", String, RO);
        addFeature(cam, "DeviceSerialNumber", String, RO);
        addFeature(cam, "DeviceVersion", String, RO);
        addFeature(cam, "DeviceUserID", String, RW);
        cam.tlType = tl.tlType;
        for (auto& kv : sections[i].second)
        {
            const std::string& k = kv.first;
            if (k == "ModelName" || k == "VendorName" || k == "SerialNumber" || k == "Version") cam.val(("Device" + k).c_str()) = kv.second;
            else if (k == "UserID") cam.val("DeviceUserID") = kv.second;
            else if (k == "ID") cam.id = kv.second;
            else if (k == "DisplayName") cam.displayName = kv.second;
            else if (k == "TLType") cam.tlType = kv.second;
            else if (k == "TimestampFrequency") cam.tsFreq = strtoull(kv.second.c_str(), nullptr, 10);
            else if (k == "AccessStatus" && indexOf(statusNames, 5, kv.second) > 0) cam.status = indexOf(statusNames, 5, kv.second);
            else if (k != "Feature" || !parseFeature(cam, kv.second)) return InvalidFile;
        }
        if (cam.id.empty()) cam.id = cam.val("DeviceModelName") + "-" + cam.val("DeviceSerialNumber");
        if (cam.displayName.empty()) cam.displayName = trim(cam.val("DeviceVendorName") + " " + cam.val("DeviceModelName"));
        cam.key = path + "|" + cam.id;
        std::lock_guard<std::mutex> g(stateMtx);
        auto it = updatedVersions.find(cam.key);
        if (it != updatedVersions.end()) cam.val("DeviceVersion") = it->second;
    }
    return OK;
}

// ---------- library ----------
API int JCL_GetVersion(int type) { return type == 0 ? 1 : 0; }

// The XML cache folder is ~/.config/RalreRen/xml until one is set.
static std::string& xmlCacheDir()
{
    if (cacheDir.empty())
    {
        const char* home = getenv("HOME");
        cacheDir = std::string(home ? home : "/tmp") + "/.config/RalreRen/xml";
    }
    return cacheDir;
}

API void JCL_LibInit()
{
    LOG(Info, "Library initialized, version %d.%d.%d", JCL_GetVersion(0), JCL_GetVersion(1), JCL_GetVersion(2));
}

API void JCL_SetXMLCacheDir(const char* dir) { cacheDir = winPath(dir); }
API const char* JCL_GetXMLCacheDir() { return xmlCacheDir().c_str(); }
API void JCL_SetXMLCacheEnable(int enable) { cacheEnable = enable != 0; }
API int JCL_GetXMLCacheEnable() { return cacheEnable; }
API void JCL_SetLogLevel(int level) { logLevel = level; }
API int JCL_GetLogLevel() { return logLevel; }
API void JCL_SetLogAttr(int attr, int enable) { if (attr == Location || attr == Timestamp) logAttrs[attr] = enable != 0; }
API int JCL_GetLogAttr(int attr) { return (attr == Location || attr == Timestamp) && logAttrs[attr]; }

API int JCL_StartLog(const char* file, int append)
{
    std::lock_guard<std::mutex> g(logMtx);
    if (logFile) fclose(logFile);
    logFile = fopen(winPath(file).c_str(), append ? "a" : "w");
    return logFile ? OK : IOError;
}

API int JCL_StopLog()
{
    std::lock_guard<std::mutex> g(logMtx);
    if (!logFile) return NotOpened;
    fclose(logFile);
    logFile = nullptr;
    return OK;
}

API void JCL_SetAccessWait(int mbps) { accessWaitMbps = mbps; }

API int JCL_GetStringSize(const char* s) { return s ? (int)strlen(s) : 0; }

// ---------- transport ----------
API int JCL_OpenTransport(const char* ctiFile, Transport** hdl_ret)
{
    *hdl_ret = nullptr;
    auto tl = new Transport();
    tl->path = winPath(ctiFile);
    Result r = parseProducer(tl->path, *tl);
    if (r != OK)
    {
        LOG(LError, "Open producer %s failed: %s", tl->path.c_str(), resultNames[r]);
        delete tl;
        return r;
    }
    LOG(Info, "Open producer %s: %s %s", tl->path.c_str(), tl->tlType.c_str(), tl->displayName.c_str());
    *hdl_ret = tl;
    return OK;
}

API void JCL_Transport_Delete(Transport* tl) { delete tl; }
API const char* JCL_Transport_GetTLType(Transport* tl) { return tl ? tl->tlType.c_str() : ""; }
API const char* JCL_Transport_GetDisplayName(Transport* tl) { return tl ? tl->displayName.c_str() : ""; }

API int JCL_Transport_UpdateInterfaceList(Transport* tl, int timeout, int* isChanged_ret)
{
    *isChanged_ret = 0;
    if (!tl) return InvalidObject;
    tl->listed = (int)tl->ifaces.size();
    *isChanged_ret = timeout != 0;
    return OK;
}

API int JCL_Transport_GetNumInterfaces(Transport* tl) { return tl ? tl->listed : 0; }

// ---------- interface ----------
API int JCL_OpenInterface(Transport* tl, int index, Interface** hdl_ret)
{
    *hdl_ret = nullptr;
    if (!tl) return InvalidObject;
    if (index < 0 || index >= tl->listed) return InvalidArgs;
    *hdl_ret = new Interface{ tl, index };
    return OK;
}

API void JCL_Interface_Delete(Interface* itf) { delete itf; }
API int JCL_Interface_IsOpened(Interface* itf) { return itf != nullptr; }
API int JCL_Interface_GetIndex(Interface* itf) { return itf ? itf->index : -1; }

API int JCL_Interface_UpdateDeviceList(Interface* itf, int timeout, int* isChanged_ret)
{
    *isChanged_ret = 0;
    if (!itf) return InvalidObject;
    itf->listed = (int)itf->tl->ifaces[itf->index].cameras.size();
    *isChanged_ret = timeout != 0;
    return OK;
}

API int JCL_Interface_GetNumDevices(Interface* itf) { return itf ? itf->listed : 0; }

static Camera* listedCamera(Interface* itf, int index)
{
    return itf && index >= 0 && index < itf->listed ? &itf->tl->ifaces[itf->index].cameras[index] : nullptr;
}

API const char* JCL_Interface_GetDeviceModelName(Interface* itf, int index)
{
    Camera* cam = listedCamera(itf, index);
    return cam ? cam->val("DeviceModelName").c_str() : "";
}

// ---------- device ----------
API int JCL_OpenDevice(Interface* itf, int index, int useCached, Device** hdl_ret)
{
    *hdl_ret = nullptr;
    Camera* cam = listedCamera(itf, index);
    if (!cam) return itf ? InvalidArgs : InvalidObject;
    Result r = OK;
    struct stat st;
    if (cam->status == NoAccess || cam->status == Busy) r = AccessDenied;
    else if (cacheEnable && useCached && stat((xmlCacheDir() + "/" + cam->val("DeviceModelName") + ".xml").c_str(), &st) != 0) r = InvalidFile;
    if (r != OK)
    {
        LOG(LError, "Open device %s failed: %s", cam->id.c_str(), resultNames[r]);
        return r;
    }
    LOG(Info, "Open device %s", cam->id.c_str());
    *hdl_ret = new Device{ cam, index };
    return OK;
}

API void JCL_Device_Delete(Device* dev) { delete dev; }
API int JCL_Device_IsOpened(Device* dev) { return dev != nullptr; }
API int JCL_Device_GetIndex(Device* dev) { return dev ? dev->index : -1; }
API const char* JCL_Device_GetID(Device* dev) { return dev ? dev->cam->id.c_str() : ""; }
API const char* JCL_Device_GetVendorName(Device* dev) { return dev ? dev->cam->val("DeviceVendorName").c_str() : ""; }
API const char* JCL_Device_GetModelName(Device* dev) { return dev ? dev->cam->val("DeviceModelName").c_str() : ""; }
API const char* JCL_Device_GetTLType(Device* dev) { return dev ? dev->cam->tlType.c_str() : ""; }
API const char* JCL_Device_GetDisplayName(Device* dev) { return dev ? dev->cam->displayName.c_str() : ""; }
API const char* JCL_Device_GetUserDefinedName(Device* dev) { return dev ? dev->cam->val("DeviceUserID").c_str() : ""; }
API const char* JCL_Device_GetSerialNumber(Device* dev) { return dev ? dev->cam->val("DeviceSerialNumber").c_str() : ""; }
API const char* JCL_Device_GetVersion(Device* dev) { return dev ? dev->cam->val("DeviceVersion").c_str() : ""; }
API int JCL_Device_GetAccessStatus(Device* dev) { return dev ? (dev->cam->status == ReadOnly ? OpenReadonly : OpenReadWrite) : Unknown; }
API uint64_t JCL_Device_GetTimestampFrequency(Device* dev) { return dev ? dev->cam->tsFreq : 0; }

static Result memoryRange(Device* dev, uint64_t addr, void* buf, int bytes)
{
    if (!dev) return InvalidObject;
    return buf && bytes >= 0 && addr + bytes <= dev->cam->memory.size() ? OK : InvalidArgs;
}

API int JCL_Device_Read(Device* dev, uint64_t addr, uint8_t* buf, int bytes)
{
    Result r = memoryRange(dev, addr, buf, bytes);
    if (r != OK) return r;
    accessWait(bytes);
    memcpy(buf, &dev->cam->memory[addr], bytes);
    return OK;
}

API int JCL_Device_Write(Device* dev, uint64_t addr, const uint8_t* buf, int bytes)
{
    Result r = memoryRange(dev, addr, (void*)buf, bytes);
    if (r != OK) return r;
    accessWait(bytes);
    memcpy(&dev->cam->memory[addr], buf, bytes);
    return OK;
}

API int JCL_Device_GetNumFeatures(Device* dev) { return dev ? (int)dev->cam->features.size() : 0; }

API int JCL_Device_GetFeatureIndex(Device* dev, const char* name)
{
    Feature* f = dev && name ? dev->cam->find(name) : nullptr;
    return f ? f->index : -1;
}

API Feature* JCL_Device_GetFeatureAt(Device* dev, int index)
{
    return dev && index >= 0 && index < (int)dev->cam->features.size() ? &dev->cam->features[index] : nullptr;
}

API Feature* JCL_Device_GetFeature(Device* dev, const char* name) { return dev && name ? dev->cam->find(name) : nullptr; }

// ---------- feature ----------
API int JCL_Feature_IsValid(Feature* f) { return f != nullptr; }
API int JCL_Feature_GetType(Feature* f) { return f ? f->type : TUnknown; }
API const char* JCL_Feature_GetName(Feature* f) { return f ? f->name.c_str() : ""; }
API const char* JCL_Feature_GetDisplayName(Feature* f) { return f ? f->name.c_str() : ""; }
API int JCL_Feature_GetAccessMode(Feature* f) { return f ? f->access : NI; }
API int JCL_Feature_IsVisible(Feature* f) { return f && f->access != NI; }
API int JCL_Feature_GetIndex(Feature* f) { return f ? f->index : -1; }

// A value of the feature is read or written only where its type has that form and its access mode allows it.
static Result check(Feature* f, std::initializer_list<int> types, bool write)
{
    if (!f) return InvalidObject;
    if (std::find(types.begin(), types.end(), f->type) == types.end()) return NotImplemented;
    if (write ? (f->access != RW && f->access != WO) : (f->access != RW && f->access != RO)) return AccessDenied;
    return OK;
}

API int JCL_Feature_SetValue(Feature* f, double value)
{
    Result r = check(f, { Float }, true);
    if (r != OK) return r;
    if (value < f->min || value > f->max) return InvalidArgs;
    f->dval = value;
    return OK;
}

API int JCL_Feature_SetValue_Int(Feature* f, int64_t value)
{
    Result r = check(f, { Integer, Boolean, Enumeration }, true);
    if (r != OK) return r;
    if (f->type == Integer && (value < f->min || value > f->max || (f->inc > 0 && (value - (int64_t)f->min) % (int64_t)f->inc != 0))) return InvalidArgs;
    if (f->type == Boolean && value != 0 && value != 1) return InvalidArgs;
    if (f->type == Enumeration && std::none_of(f->entries.begin(), f->entries.end(), [&](const Entry& e) { return e.value == value; })) return InvalidArgs;
    f->ival = value;
    return OK;
}

API int JCL_Feature_SetValue_String(Feature* f, const char* value)
{
    Result r = check(f, { String, Enumeration }, true);
    if (r != OK || !value) return r != OK ? r : InvalidArgs;
    if (f->type == String)
    {
        f->str = value;
        return OK;
    }
    for (auto& e : f->entries)
    {
        if (e.name == value)
        {
            f->ival = e.value;
            return OK;
        }
    }
    return InvalidArgs;
}

API int JCL_Feature_GetValue(Feature* f, double* value_ret)
{
    Result r = check(f, { Float }, false);
    *value_ret = r == OK ? f->dval : 0;
    return r;
}

API int JCL_Feature_GetValue_Int(Feature* f, int64_t* value_ret)
{
    Result r = check(f, { Integer, Boolean, Enumeration }, false);
    *value_ret = r == OK ? f->ival : 0;
    return r;
}

API int JCL_Feature_GetValue_String(Feature* f, const char** value_ret)
{
    *value_ret = "";
    Result r = check(f, { Integer, Float, Boolean, String, Enumeration }, false);
    if (r != OK) return r;
    std::ostringstream s;
    if (f->type == Integer) s << f->ival;
    else if (f->type == Float) s << f->dval;
    else if (f->type == Boolean) s << (f->ival ? "true" : "false");
    else if (f->type == String) s << f->str;
    else
        for (auto& e : f->entries)
            if (e.value == f->ival) s << e.name;
    f->buf = s.str();
    *value_ret = f->buf.c_str();
    return OK;
}

static int getLimit(Feature* f, int type, double Feature::*limit, double* d, int64_t* i)
{
    Result r = check(f, { type }, false);
    if (d) *d = r == OK ? f->*limit : 0;
    if (i) *i = r == OK ? (int64_t)(f->*limit) : 0;
    return r;
}

API int JCL_Feature_GetMax(Feature* f, double* max_ret) { return getLimit(f, Float, &Feature::max, max_ret, nullptr); }
API int JCL_Feature_GetMax_Int(Feature* f, int64_t* max_ret) { return getLimit(f, Integer, &Feature::max, nullptr, max_ret); }
API int JCL_Feature_GetMin(Feature* f, double* min_ret) { return getLimit(f, Float, &Feature::min, min_ret, nullptr); }
API int JCL_Feature_GetMin_Int(Feature* f, int64_t* min_ret) { return getLimit(f, Integer, &Feature::min, nullptr, min_ret); }
API int JCL_Feature_GetInc(Feature* f, double* inc_ret) { return getLimit(f, Float, &Feature::inc, inc_ret, nullptr); }
API int JCL_Feature_GetInc_Int(Feature* f, int64_t* inc_ret) { return getLimit(f, Integer, &Feature::inc, nullptr, inc_ret); }

API int JCL_Feature_GetNumEnumEntries(Feature* f) { return f ? (int)f->entries.size() : 0; }

API Entry* JCL_Feature_GetEnumEntryAt(Feature* f, int index)
{
    return f && index >= 0 && index < (int)f->entries.size() ? &f->entries[index] : nullptr;
}

API Entry* JCL_Feature_GetEnumEntry(Feature* f, const char* name)
{
    for (size_t i = 0; f && name && i < f->entries.size(); i++)
        if (f->entries[i].name == name) return &f->entries[i];
    return nullptr;
}

API Entry* JCL_Feature_GetEnumEntryByValue(Feature* f, int64_t value)
{
    for (size_t i = 0; f && i < f->entries.size(); i++)
        if (f->entries[i].value == value) return &f->entries[i];
    return nullptr;
}

// A command runs for 20 ms after Execute.
API int JCL_Feature_Execute(Feature* f)
{
    Result r = check(f, { Command }, true);
    if (r == OK) f->doneAt = std::chrono::steady_clock::now() + std::chrono::milliseconds(20);
    return r;
}

API int JCL_Feature_IsExecuteDone(Feature* f, int* result_ret)
{
    *result_ret = !f ? InvalidObject : f->type != Command ? NotImplemented : OK;
    return *result_ret == OK && std::chrono::steady_clock::now() >= f->doneAt;
}

// ---------- enum entry ----------
API int JCL_EnumEntry_IsValid(Entry* e) { return e != nullptr; }
API int JCL_EnumEntry_GetType(Entry* e) { return e ? EnumEntryType : TUnknown; }
API const char* JCL_EnumEntry_GetName(Entry* e) { return e ? e->name.c_str() : ""; }
API const char* JCL_EnumEntry_GetDisplayName(Entry* e) { return e ? e->name.c_str() : ""; }
API int JCL_EnumEntry_GetAccessMode(Entry* e) { return e ? RO : NI; }
API int JCL_EnumEntry_GetIndex(Entry* e) { return e ? e->index : -1; }

API int JCL_EnumEntry_GetValue(Entry* e, int64_t* value_ret)
{
    *value_ret = e ? e->value : 0;
    return e ? OK : InvalidObject;
}

// ---------- update files ----------
API int JCL_OpenFWUpdaterList(const char* gufFile, UpdaterList** hdl_ret)
{
    *hdl_ret = nullptr;
    std::string path = winPath(gufFile);
    Sections sections;
    Result r = readSections(path, sections);
    for (size_t i = 0; r == OK && i < sections.size(); i++)
        if (sections[i].first != "Updater") r = InvalidFile;
    if (r != OK)
    {
        LOG(LError, "Open update file %s failed: %s", path.c_str(), resultNames[r]);
        return r;
    }
    auto list = new UpdaterList();
    for (auto& s : sections)
    {
        auto u = new Updater{ path, s.second };
        for (auto& kv : u->info)
        {
            for (size_t p; (p = kv.second.find("\\n")) != std::string::npos;)
                kv.second.replace(p, 2, "\n");
        }
        list->updaters.push_back(u);
    }
    *hdl_ret = list;
    return OK;
}

API void JCL_FWUpdaterList_Delete(UpdaterList* list)
{
    if (!list) return;
    for (auto u : list->updaters) delete u;
    delete list;
}

API int JCL_FWUpdaterList_GetCount(UpdaterList* list) { return list ? (int)list->updaters.size() : 0; }

// The updater leaves the list: the caller deletes it, and the list gives it no more.
API Updater* JCL_FWUpdaterList_MoveUpdater(UpdaterList* list, int index)
{
    if (!list || index < 0 || index >= (int)list->updaters.size()) return nullptr;
    Updater* u = list->updaters[index];
    list->updaters[index] = nullptr;
    return u;
}

API void JCL_FWUpdater_Delete(Updater* u) { delete u; }

API const char* JCL_FWUpdater_GetInfo(Updater* u, const char* key)
{
    for (size_t i = 0; u && key && i < u->info.size(); i++)
        if (u->info[i].first == key) return u->info[i].second.c_str();
    return "";
}

static bool fits(Updater* u, Camera* cam)
{
    std::string vendor = JCL_FWUpdater_GetInfo(u, "VendorName");
    return JCL_FWUpdater_GetInfo(u, "ModelName") == cam->val("DeviceModelName") && (vendor.empty() || vendor == cam->val("DeviceVendorName"));
}

API int JCL_FWUpdater_CheckTargetDevice(Updater* u, Device* dev, int* result_ret)
{
    *result_ret = u && dev ? OK : InvalidObject;
    return u && dev && fits(u, dev->cam);
}

// Erases, writes a 256 KiB image in ten parts and verifies, reporting each step to the callback
// with the time that remains in ms.
API int JCL_FWUpdater_ExecUpdate(Updater* u, Interface* itf, int index, UpdateCallback callback, void* userData)
{
    if (!u || !itf) return InvalidObject;
    const size_t image = 256 * 1024, parts = 10;
    auto start = std::chrono::steady_clock::now();
    int mbps = accessWaitMbps;
    int partMs = 30 + (mbps > 0 ? (int)(image / parts * 8 / mbps / 1000) : 0), total = 200 + (int)parts * partMs;
    auto say = [&](int type, const std::string& text) {
        int elapsed = (int)std::chrono::duration_cast<std::chrono::milliseconds>(std::chrono::steady_clock::now() - start).count();
        if (callback) callback(type, text.c_str(), type >= Success ? 0 : std::max(0, total - elapsed), userData);
    };
    std::string version = JCL_FWUpdater_GetInfo(u, "Version");
    Camera* cam = listedCamera(itf, index);
    say(Begin, "Update to version " + version + " with " + u->file);
    Result r = !cam || cam->status == NoAccess || cam->status == Busy ? AccessDenied : !fits(u, cam) ? InvalidArgs : OK;
    if (r != OK)
    {
        std::string why = r == AccessDenied ? "The camera can't be reached" : "The update file does not fit the camera";
        LOG(LError, "Update of device %d on interface %d failed: %s", index, itf->index, why.c_str());
        say(Error, why);
        return r;
    }
    LOG(Info, "Update %s to version %s with %s", cam->id.c_str(), version.c_str(), u->file.c_str());
    say(Step, "Erasing flash");
    std::this_thread::sleep_for(std::chrono::milliseconds(100));
    say(Step, "Writing firmware");
    for (size_t i = 1; i <= parts; i++)
    {
        std::this_thread::sleep_for(std::chrono::milliseconds(30));
        accessWait(image / parts);
        say(Partial, "Writing firmware " + std::to_string(i * 100 / parts) + "%");
    }
    say(Step, "Verifying");
    std::this_thread::sleep_for(std::chrono::milliseconds(100));
    {
        std::lock_guard<std::mutex> g(stateMtx);
        cam->val("DeviceVersion") = version;
        updatedVersions[cam->key] = version;
    }
    LOG(Info, "Update %s to version %s succeeded", cam->id.c_str(), version.c_str());
    say(Success, "Updated to version " + version);
    return OK;
}
