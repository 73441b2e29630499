/*
 * Serializable settings class implementing IBaseUserSettings, with no members of its own.
 */
using System;

namespace SyvaRex.Server.Data.Core.Settings
{
    [Serializable]
    public class BaseUserSettings : IBaseUserSettings
    {
    }
}
