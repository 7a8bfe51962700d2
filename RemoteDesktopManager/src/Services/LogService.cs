/*
 * Routes exceptions to LogManager.HandleException, either directly or by running an Action and
 * catching anything it throws.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class LogService
    {
        /// <summary>
        /// Any exception from action is handled and not rethrown, so the caller carries on and
        /// cannot tell from a return value whether action failed.
        /// </summary>
        public void HandleAction(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                LogManager.HandleException(ex);
            }
        }
        public void HandleException(Exception exception)
        {
            LogManager.HandleException(exception);
        }
    }
}
