namespace Lorrono.API.Filter
{
    // The kinds of metadata name records.
    enum KVMetaNameType
    {
        KVMetaNameType_Integer = 0,
        KVMetaNameType_String = 1
    }
}
