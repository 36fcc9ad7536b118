/*
 * WPF value converter that reports whether employees are all present in UserInfo.UserAllList,
 * given either a single employee sequence string or a list of RecvEmpInfo. Null, empty, other
 * types and any exception all give false, and conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace CysaRex.Info
{
    public class EmpSeqToBoolean : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            try
            {
                if (value is string)
                {
                    string empSeq = value.ToString();
                    if (!String.IsNullOrEmpty(empSeq))
                    {
                        return UserInfo.UserAllList.Contains(empSeq);
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (value is System.Collections.IList)
                {
                    // Cast throws InvalidCastException if any element is not a RecvEmpInfo; the
                    // catch below logs it and returns false.
                    List<Service.ResponseService.RecvEmpInfo> emps = (value as System.Collections.IList).Cast<Service.ResponseService.RecvEmpInfo>().ToList();
                    if (emps.Count > 0)
                    {
                        // The loop stops at the first employee not in the list, so [E1 known, E2
                        // unknown] gives false; an empty list gives false rather than true.
                        foreach (Service.ResponseService.RecvEmpInfo emp in emps)
                        {
                            if (!UserInfo.UserAllList.Contains(emp.empSeq))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under this converter's class name, and the binding sees
                // false.
                Service.Common.WriteErrorLog("Convert", this.GetType().Name, ex);
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("Two way conversion is not supported.");
        }
    }
}
