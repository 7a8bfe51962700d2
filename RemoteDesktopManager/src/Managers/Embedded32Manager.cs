/*
 * Reports a fixed false for IsEmbedded32; nothing here ever changes it.
 */
using System;
using Daldevel.RemoteDesktopManager.Presentation;
using EventHandler = System.EventHandler;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class Embedded32Manager
    {
        public static bool IsEmbedded32 => false;
    }
}
