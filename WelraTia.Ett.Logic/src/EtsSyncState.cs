/*
 * Internal enums for a sync state and an email setting.
 */
namespace WelraTia.Ett.Logic
{
    enum EtsSyncState { Init, VersionSent, ProjSent, ProjReceived}

    enum EmailTypes { Inactive, EMail1, EMail2, EMail3}
}
