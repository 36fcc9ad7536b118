/*
 * Defines the alert list response: its result holds Alert items, a sync time and a moreYn flag.
 * Alert works out its display fields in its setters. alertSeq feeds a numeric sort key,
 * eventSubType fills title (whose getter maps the code to localized text), readYn drives IsRead,
 * and createDate fills sortTimeStamp, Date and recvDateTime. IsRead, Date and IsDateSeperate raise
 * PropertyChanged so bound views refresh; the other properties do not. Assigning createDate reads
 * UserInfo.loginInfo, so login info must exist by then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Xml.Serialization;
using CysaRex.Info;
using CysaRex.Properties;

namespace CysaRex.Service.ResponseService
{
  public class AlertListResponse : CommonResponse
  {
    public AlertListResult result { get; set; }
  }

  /// <summary>
  /// syncTime and moreYn arrive as raw strings; nothing here parses them.
  /// </summary>
  public class AlertListResult
  {
    public List<Alert> alertList { get; set; }
    public string syncTime { get; set; }
    public string moreYn { get; set; }
  }

  public class Alert: INotifyPropertyChanged
  {
    #region Property

    public string alertSeq
    {
      get
      {
        return m_alertSeq;
      }
      // Int64.Parse throws on null or non-numeric text, so alertSeq must be a decimal integer
      // string; for example "000123" gives sortAlertSeq 123.
      set
      {
        m_alertSeq = value;
        sortAlertSeq = Int64.Parse(m_alertSeq);
      }
    }

    private string m_alertSeq = null;

    /// <summary>
    /// Numeric copy of alertSeq so ordering is by value rather than by text: "9" sorts before "10"
    /// here, where a string comparison would put it after.
    /// </summary>
    public Int64 sortAlertSeq { get; set; }

    public string eventType { set; get; }

    public string eventSubType
    {
      // title receives the raw sub-type code; the title getter turns that code into display text.
      set
      {
        m_eventSubType = value;
        title = m_eventSubType;
      }
      get
      {
        return m_eventSubType;
      }
    }
    private string m_eventSubType = null;

    /// <summary>
    /// Anything assigned here directly is also treated as a sub-type code by the getter, so plain
    /// text would come back as an empty string.
    /// </summary>
    public string title
    {
      set
      {
        m_title = value;
      }
      get
      {
        // The mapping runs on every get; m_title itself keeps the code.
        return GetTitle(m_title);
      }
    }

    private string m_title = null;

    /// <summary>
    /// Maps an event sub-type code to a localized heading, and several codes share one heading:
    /// PR002, PR003, PR004, PR012 and PR014 all give the task-revise text. A code not listed, or
    /// null, falls to default and returns an empty string.
    /// </summary>
    private string GetTitle(string subType)
    {
      switch (subType)
      {
        case "AT001":
          return Resources.AlertList_License_Apply;
        case "AT002":
          return Resources.AlertList_License_Approval;
        case "AT003":
          return Resources.AlertList_License_Reject;
        case "PR001":
        case "PR011":
        case "PR013":
          return Resources.AlertList_Task_Register;
        case "PR002":
        case "PR003":
        case "PR004":
        case "PR012":
        case "PR014":
          return Resources.AlertList_Task_Revise;
        case "PR005":
        case "PR006":
        case "PR007":
          return Resources.AlertList_Task_Comment;
        case "PR008":
        case "PR009":
        case "PR010":
          return Resources.AlertList_Task_ReplyToComment;
        case "MA001":
          return Resources.AlertList_Mail_Receive;

        case "SC001":
        case "SC002":
          return Resources.AlertList_Schedule_Register;

        case "RS001":
        case "RS002":
          return Resources.AlertList_Resource_Register;
        case "RS003":
          return Resources.AlertList_Resource_Approval;
        case "RS004":
          return Resources.AlertList_Resource_Reject;
        case "RP001":
          return Resources.AlertList_TaskReport_Daily;
        case "RP002":
          return Resources.AlertList_TaskReport_Frequent;
        case "RP003":
          return Resources.AlertList_TaskReport_Reference;
        case "RP004":
          return Resources.AlertList_TaskReport_Comment;
        case "EA001":
          return Resources.AlertList_Eapproval_Register;
        case "EA002":
          return Resources.AlertList_Eapproval_ReceptionStand;
        case "EA003":
          return Resources.AlertList_Eapproval_External;
        case "EA004":
          return Resources.AlertList_Eapproval_Appoint_Reader;
        case "EA101":
          return Resources.AlertList_Eapproval_Arrived;
        case "EA102":
          return Resources.AlertList_Eapproval_ByTheStage;
        case "EA103":
          return Resources.AlertList_Eapproval_Cancel;
        case "EA104":
          return Resources.AlertList_Eapproval_Reject;
        case "EA105":
          return Resources.AlertList_Eapproval_Opinion;
        case "EA106":
          return Resources.AlertList_Eapproval_Revise;
        case "EA107":
          return Resources.AlertList_Eapproval_Reference;
        case "EA108":
        case "EA109":
          return Resources.AlertList_Eapproval_Completed;
        case "EA110":
          return Resources.AlertList_Eapproval_Execution;
        case "EA111":
          return Resources.AlertList_Eapproval_Finish;
        case "EA112":
          return Resources.AlertList_Eapproval_Circulation;
        case "BO010":
        case "BO001":
        case "BO002":
        case "BO005":
          return Resources.AlertList_Board_Register;
        case "BO003":
        case "BO004":
          return Resources.AlertList_Board_Comment;
        case "BO006":
        case "BO007":
          // BO006 and BO007 give an empty heading, the same result as an unknown code.
          return string.Empty;
        case "BO008":
        case "BO009":
          return Resources.AlertList_Board_Comment;
        case "ED001":
          return Resources.AlertList_Document_Register;
        case "ED002":
          return Resources.AlertList_Document_Grant;
        case "ED003":
          return Resources.AlertList_Document_View_Grant;
        case "ED004":
          return Resources.AlertList_Document_Request_Reading;
        case "ED005":
          return Resources.AlertList_Document_Complete_Reading;
        case "ED006":
          return Resources.AlertList_Document_Reject_Reading;
        case "ED007":
          return Resources.AlertList_Document_Transfer;
        case "ED008":
          return Resources.AlertList_Document_Update;
        case "ED009":
          return Resources.AlertList_Document_Comment;
        case "ED010":
          return Resources.AlertList_Document_ReplyToComment;
        case "EX001":
          return Resources.AlertList_Fax_Receive;
        case "EX002":
          return Resources.AlertList_Fax_Complete;

        case "TA001":
        case "TA002":
        case "TA003":
        case "TA004":
          // The TA codes reuse the main tab tooltip strings instead of AlertList entries.
          return Properties.Resources.MainTabCtrl_Tip_NormalSayList;
        case "TA101":
        case "TA102":
        case "TA103":
        case "TA104":
          return Properties.Resources.MainTabCtrl_Tip_ProjectSayList;
        case "TA201":
        case "TA202":
          return Resources.AlertList_SystemChatRoom;

        default:
          return string.Empty;
      }
    }

    public string data { set; get; }

    public string alertContents
    {
      get
      {
        return m_alertContent;
      }
      set
      {
        m_alertContent = value;
      }
    }

    private string m_alertContent = null;

    public string readYn
    {
      set
      {
        // Only the exact string "Y" counts as read, so "y", "N" and null all give false. Setting
        // readYn therefore also raises PropertyChanged for IsRead.
        m_readYn = value;
        IsRead = "Y".Equals(m_readYn);
      }
      get
      {
        return m_readYn;
      }
    }

    private string m_readYn = null;

    public bool IsRead
    {
      // Raises PropertyChanged on every set, even when the value has not changed.
      set
      {
        m_IsRead = value;
        SetPropertyChanged("IsRead");
      }
      get
      {
        return m_IsRead;
      }
    }

    private bool m_IsRead = false;

    public string Date
    {
      // Filled from createDate using the localized TimeLocale_ChatList_Date pattern, regardless of
      // the language code.
      set
      {
        m_date = value;
        SetPropertyChanged("Date");
      }
      get
      {
        return m_date;
      }
    }

    private string m_date;

    public bool IsDateSeperate
    {
      // No code in this class sets it; callers do, and each change is announced to bound views.
      set
      {
        m_bDateSeperate = value;
        SetPropertyChanged("IsDateSeperate");
      }
      get
      {
        return m_bDateSeperate;
      }
    }

    private bool m_bDateSeperate = false;

    public string readDate { set; get; }

    /// <summary>
    /// Private auto-property that serves as the backing store for createDate.
    /// </summary>
    private string m_createDate { get; set; }

    /// <summary>
    /// createDate must be empty or in yyyyMMddHHmmss format; both the Int64 parse and ParseExact
    /// throw on anything else.
    /// </summary>
    public string createDate
    {
      get
      {
        return m_createDate;
      }
      set
      {
        m_createDate = value;
        // An empty value gives sortTimeStamp 0 and leaves the shown dates as they were.
        this.sortTimeStamp = string.IsNullOrEmpty(m_createDate) ? 0 : Int64.Parse(m_createDate); //정렬
        if (string.IsNullOrEmpty(m_createDate)) return;

        // The format is all digits, so the culture-dependent provider (null here) does not change
        // the result.
        DateTime dateTime = DateTime.ParseExact(m_createDate, "yyyyMMddHHmmss", null);
        
        string strCreateDate = dateTime.ToString("yy.MM.dd");
        // Both strings share one pattern, so comparing them checks only the calendar day and
        // ignores the time.
        string strToday = DateTime.Now.ToString("yy.MM.dd");

        Date = dateTime.ToString(Properties.Resources.TimeLocale_ChatList_Date);
        // English users get MM/dd/yy for both strings; every other language code keeps yy.MM.dd.
        // Date, set just above, is unaffected.
        if (UserInfo.loginInfo.nativeLangCode == "en")
        {
          strCreateDate = dateTime.ToString("MM/dd/yy");
          strToday = DateTime.Now.ToString("MM/dd/yy");
        } 

        // An alert from today shows only its time, for example 14:05; an alert from an earlier day
        // shows the date string.
        if(strToday == strCreateDate)
        {
          recvDateTime = dateTime.ToString("HH:mm");
        }
        else
        {
          recvDateTime = strCreateDate;
        }
      }
    }

    public string urlPath { set; get; }

    public string mailUid { set; get; }

    public string seq { set; get; }

    public string subSeq { set; get; }

    public Int64 sortTimeStamp { set; get; } = 0;

    /// <summary>
    /// Stays empty until a non-empty createDate is assigned.
    /// </summary>
    public string recvDateTime { set; get; } = string.Empty;
    #endregion




    #region 프로퍼티 이벤트 핸들러

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies subscribers with the given property name; with no subscribers the event is null and
    /// nothing is raised.
    /// </summary>
    private void SetPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }

    #endregion

  }
}
