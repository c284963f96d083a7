/* Stand-in for COM's class activation (ole32), which these machines lack: CoRegisterClassObject keeps a class
   factory under its CLSID, and CoCreateInstance asks the factory kept for a CLSID for a new object. */
#include <string.h>

typedef struct { unsigned char bytes[16]; } GUID;
typedef struct Unknown { const struct UnknownVtbl *vtbl; } Unknown;
struct UnknownVtbl
{
    int (*QueryInterface)(Unknown *self, const GUID *iid, void **object);
    unsigned (*AddRef)(Unknown *self);
    unsigned (*Release)(Unknown *self);
    int (*CreateInstance)(Unknown *self, Unknown *outer, const GUID *iid, void **object);
};

static const GUID IID_IClassFactory = {{ 1, 0, 0, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 }};
static struct { GUID clsid; Unknown *factory; } classes[64];
static unsigned count;

int CoRegisterClassObject(const GUID *clsid, Unknown *object, unsigned context, unsigned flags, unsigned *cookie)
{
    void *factory;
    int result;
    if (count == sizeof classes / sizeof classes[0])
    {
        return (int) 0x8007000E;
    }
    result = object->vtbl->QueryInterface(object, &IID_IClassFactory, &factory);
    if (result < 0)
    {
        return result;
    }
    classes[count].clsid = *clsid;
    classes[count].factory = factory;
    *cookie = ++count;
    return 0;
}

int CoCreateInstance(const GUID *clsid, Unknown *outer, unsigned context, const GUID *iid, void **object)
{
    unsigned i;
    for (i = count; i-- > 0;)
    {
        if (memcmp(&classes[i].clsid, clsid, sizeof(GUID)) == 0)
        {
            return classes[i].factory->vtbl->CreateInstance(classes[i].factory, outer, iid, object);
        }
    }
    *object = 0;
    return (int) 0x80040154;
}
