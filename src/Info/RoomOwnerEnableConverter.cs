/*
 * Turns a room member (Receiver) into an enabled flag for a binding. It returns false for a null
 * value, or for a member who is both the room owner and the logged-in user, and true for everyone
 * else.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using static CysaRex.DB.SettingInfo;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Windows;

namespace CysaRex.Info
{
    /// <summary>
    /// 대화방 권한(방장/부방장/일반)
    /// </summary>
    public class RoomOwnerEnableConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null)
            {
                return false;
            }

            Receiver receiver = value as Receiver;

            // Both conditions must hold: the owner flag alone, or the logged-in user without it,
            // still gives true.
            if (receiver.RoomOwner && receiver.empSeq == UserInfo.loginInfo.empSeq)
            {
                return false;
            }

            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
