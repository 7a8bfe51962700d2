/*
 * Reports which entries of the selected data source are checked out by asking the data source's
 * state service for a check-out record per entry of the loaded engine. The list property builds a
 * new array on every read. IsCheckedOutByOtherUser checks one entry against the signed-in user.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Check-out state of the selected data source's entries.</summary>
    public static class ConnectionStateManager
    {
        /// <summary>The entries that are checked out, with who holds them.</summary>
        public static ConnectionStateInformation[] ConnectionStateInformations
        {
            get
            {
                var dataSource = ConnectionManager.DataSource;
                var engine = EngineCurrencyManager.DataSourceEngine;
                // A missing data source, state service or engine, or unsupported state, gives an
                // empty array rather than null, so callers can loop without checks.
                if (dataSource?.State == null || !dataSource.State.IsSupported || engine == null)
                    return new ConnectionStateInformation[0];

                var result = new List<ConnectionStateInformation>();
                foreach (var connection in engine.Connections)
                {
                    // Entry IDs are passed to the state service as strings.
                    var checkOut = dataSource.State.GetCheckOut(connection.ID.ToString(), false);
                    if (checkOut == null)
                        continue;

                    // Only entries with a check-out record get a row, so every row's State is
                    // CheckedOut.
                    result.Add(new ConnectionStateInformation
                    {
                        ConnectionID = connection.ID,
                        State = ConnectionStateType.CheckedOut,
                        UserName = UserManager.GetUserNameByUserInfoID(checkOut.UserID),
                        Date = checkOut.CheckOutDate
                    });
                }

                return result.ToArray();
            }
        }

        public static bool IsCheckedOutByOtherUser(Connection connection)
        {
            var dataSource = ConnectionManager.DataSource;
            if (connection == null || dataSource?.State == null || !dataSource.State.IsSupported)
                return false;

            var checkOut = dataSource.State.GetCheckOut(connection.ID.ToString(), true);
            // With no signed-in user ID the holder is compared with Guid.Empty, so any check-out
            // whose UserID isn't Guid.Empty counts as another user's.
            return checkOut != null && checkOut.UserID != (SecurityManager.UserInfoID ?? Guid.Empty);
        }
    }
}
