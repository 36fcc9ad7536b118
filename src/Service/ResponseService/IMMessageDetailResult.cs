/*
 * Builds the message detail response: its result is a MessageDetailResult whose setters turn raw
 * server fields into display values. Codes become localized text (reserveYn, reserveState), Y/N
 * flags become WPF Visibility values (secuYn, receiptYn, fileYn), and yyyyMMddHHmmss timestamps
 * become sort keys or culture-formatted strings. RecvEmpInfo holds one receiver's details and
 * raises PropertyChanged from every setter so bound lists update. The date setters read
 * UserInfo.loginInfo.nativeLangCode at the moment of assignment, so login info must exist before
 * deserialization.
 */
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using CysaRex.Info;
using CysaRex.Properties;
using CysaRex.Win_PostBox.Control;
using System;
using System.ComponentModel;
using System.Windows;

namespace CysaRex.Service.ResponseService
{
  public class MessageDetailResponse : CommonResponse
  {
    public MessageDetailResult result { get; set; }
  }

  public class MessageDetailResult
  {
    private string m_reserveYn = "";
    private string m_timeStamp;
    private Int64 m_sortTimeStamp;
    private string m_reserveState = string.Empty;
    private string m_stateCode = ""; //수신자 상태
    private string m_createDate;
    private string m_msgType = null;
    private string m_content;
    private string m_contentType;
    private string m_recvEmpNm;
    private string m_secuYn;
    private Visibility m_isSecu;
    private string m_receiptYn;
    /// <summary>
    /// IsReceipt starts Collapsed. m_isSecu and m_isFile start at Visibility's default value,
    /// Visible, until their Y/N flags are set.
    /// </summary>
    private Visibility m_isReceipt = Visibility.Collapsed;
    private string m_fileYn;
    private Visibility m_isFile;
    private string _collectYn;
    private string _collectCallYn;
    private string m_encryptionYn = "N";

    public string timeStamp {   //sort
      set
      {
        m_timeStamp = value;
        SortTimeStamp = Int64.Parse(m_timeStamp);
      }
      get
      {
        return m_timeStamp;
      }
    }

    public Int64 SortTimeStamp
    {
      set
      {
        m_sortTimeStamp = value;
      }
      get
      {
        return m_sortTimeStamp;
      }
    }

    public string reserveYn //pb type
    {
      get { return m_reserveYn; }

      set
      {
        // value must not be null, because Equals is called on it. The stored value is then
        // replaced by a localized label, so the getter returns label text rather than "Y" or "N";
        // IsReserveMsg keeps the flag.
        m_reserveYn = value;
        IsReserveMsg = m_reserveYn.Equals("Y");
        this.m_reserveYn =
          m_reserveYn.Equals("Y")
          ? Resources.PostMsg_Type_Reserve
          : Resources.PostMsg_Type_General;
      }
    }

    [DefaultValue(false)]
    public Boolean IsReserveMsg { set; get; } = false;

    public string reserveState
    {
      get { return m_reserveState; }

      set
      {
        // reserveStateCode keeps the raw code before m_reserveState is replaced by its label. For
        // example, "0" leaves reserveStateCode as "0" and reserveState as the wait text. An
        // unknown code maps to "", so IsReservedBoxItem then becomes false. A null value throws at
        // Equals.
        reserveStateCode = m_reserveState = value;
        this.m_reserveState =
          m_reserveState.Equals("-1") ? Resources.ReservedMsg_State_Cancel :
          m_reserveState.Equals("0") ? Resources.ReservedMsg_State_Wait :
          m_reserveState.Equals("1") ? Resources.ReservedMsg_State_Complete :
          m_reserveState.Equals("2") ? Resources.ReservedMsg_State_Fail : "";
        IsReservedBoxItem = !string.IsNullOrEmpty(m_reserveState);
      }
    }

    /// <summary>
    /// Backed by m_stateCode; the reserveState setter writes it, and callers can also set it
    /// directly.
    /// </summary>
    public string reserveStateCode
    {
      set
      {
        m_stateCode = value;
      }
      get
      {
        return m_stateCode;
      }
    }

    [DefaultValue(false)]
    public Boolean IsReservedBoxItem { set; get; } = false;

    public string createDate
    {
      get { return m_createDate; }

      set
      {
        // originCreateDate keeps the raw value. The display value is formatted by language: "en"
        // gives "MMM dd, yyyy HH:mm:ss", while "kr", "cn" and "jp" give "yyyy.MM.dd HH:mm:ss". Any
        // other code leaves m_createDate unchanged, which is null if it was never set.
        originCreateDate = value;
        if (UserInfo.loginInfo.nativeLangCode == "en")
        {
          m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("MMM dd, yyyy HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
        } 
        else if(UserInfo.loginInfo.nativeLangCode == "kr")
        {
          m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("ko-KR"));
        }
        else if (UserInfo.loginInfo.nativeLangCode == "cn")
        {
          m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN"));
        }
        else if (UserInfo.loginInfo.nativeLangCode == "jp")
        {
          m_createDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("ja-JP"));
        }
      }
    }

    public string originCreateDate { set; get; }

    public string msgId { set; get; }

    public string msgType
    {
      set { m_msgType = value; }
      get { return m_msgType; }
    }

    public string content
    {
      set { m_content = value; }
      get { return m_content; }
    }

    public string contentType
    {
      set { m_contentType = value; }
      get { return m_contentType; }
    }

    public string sendEmpSeq { set; get; }

    public System.Windows.Media.Imaging.BitmapImage senderImg { set; get; }

    public List<RecvEmpSeq> recvEmpSeqList { set; get; }

    public string[] recvEmpSeq { set; get; }

    public string RecvEmpNm
    {
      get { return m_recvEmpNm; }
      set { m_recvEmpNm = value; }
    }

    public string secuYn
    {
      get { return m_secuYn; }
      set
      {
        m_secuYn = value;
        // Only the exact string "Y" maps to Visible; anything else, null included, gives
        // Collapsed.
        IsSecu = m_secuYn == ("Y") ? Visibility.Visible : Visibility.Collapsed;
      }
    }
    public Visibility IsSecu
    {
      get { return m_isSecu; }
      set { m_isSecu = value; }
    }

    public string receiptYn
    {
      get { return m_receiptYn; }
      set
      {
        m_receiptYn = value;
        // Uses the same rule as secuYn: only "Y" gives Visible.
        IsReceipt = m_receiptYn == ("Y") ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    public Visibility IsReceipt
    {
      get { return m_isReceipt; }
      set { m_isReceipt = value; }
    }

    public string fileYn
    {
      get { return m_fileYn; }
      set
      {
        m_fileYn = value;
        // Uses the same rule as secuYn: only "Y" gives Visible.
        IsFile = m_fileYn == ("Y") ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    public Visibility IsFile
    {
      get { return m_isFile; }
      set { m_isFile = value; }
    }

    public string markYn { set; get; }

    public List<FileInfo> file { set; get; }

    public string encryptionYn
    {
      get
      {
        return m_encryptionYn;
      }
      set
      {
        // Null or empty becomes "N", and other values such as "y" are stored as given. With the
        // "N" initializer, encryptionYn never returns null.
        if (string.IsNullOrEmpty(value))
        {
          value = "N";
        }
        m_encryptionYn = value;
      }
    }

    public string collectYn
    {
      get
      {
        return _collectYn;
      }
      set
      {
        // Uses the same null-to-"N" rule as encryptionYn, but the field has no initializer, so
        // collectYn is null until it is assigned.
        if (string.IsNullOrEmpty(value))
        {
          value = "N";
        }

        _collectYn = value;
      }
    }

    public string collectCallYn
    {
      get
      {
        return _collectCallYn;
      }
      set
      {
        // Uses the same null-to-"N" rule; collectCallYn is null until it is assigned.
        if (string.IsNullOrEmpty(value))
        {
          value = "N";
        }

        _collectCallYn = value;
      }
    }
  }

  public class RecvEmpSeq
  {
    public string empSeq { get; set; }
  }
  /// <summary>
  /// 수신자 정보가 변경 되거나 추가 되면 message가 바인딩 된 messagelist view를 갱신시키기 위함.
  /// </summary>
  public class RecvEmpInfo : INotifyPropertyChanged
  {

    #region 프로퍼티 이벤트 핸들러

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies subscribers with the given property name; it does nothing when no handler is
    /// attached.
    /// </summary>
    private void SetPropertyChanged(string _name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(_name));
      }
    }


    #endregion

    private string m_empSeq = null;
    public string empSeq
    {
      set
      {
        m_empSeq = value;
        SetPropertyChanged("empSeq");
      }
      get
      {
        return m_empSeq;
      }
    }

    private USER_STATE m_userState;
    public USER_STATE UserState
    {
      set
      {
        m_userState = value;
        SetPropertyChanged("UserState");
      }
      get
      {
        return m_userState;
      }
    }

    private string m_empNm = null;
    public string EmpNm
    {
      set
      {
        m_empNm = value;
        SetPropertyChanged("EmpNm");
      }
      get
      {
        return m_empNm;
      }
    }

    private string m_receiverTip = null;
    public string ReceiverTip
    {
      set
      {
        m_receiverTip = value;
        SetPropertyChanged("ReceiverTip");
      }
      get
      {
        return m_receiverTip;
      }
    }

    private string m_readDate = null;
    public string readDate
    {
      set
      {
        // Null or empty is stored as given. Otherwise the value is formatted by language the same
        // way as MessageDetailResult.createDate, and an unlisted code keeps the previous text.
        // PropertyChanged fires in every case.
        if (string.IsNullOrEmpty(value))
        {
          m_readDate = value;
        }
        else {
          if (UserInfo.loginInfo.nativeLangCode == "en")
          {
            m_readDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("MMM dd, yyyy HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
          }
          else if (UserInfo.loginInfo.nativeLangCode == "kr")
          {
            m_readDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("ko-KR"));
          }
          else if (UserInfo.loginInfo.nativeLangCode == "cn")
          {
            m_readDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN"));
          }
          else if (UserInfo.loginInfo.nativeLangCode == "jp")
          {
            m_readDate = DateTime.ParseExact(value, "yyyyMMddHHmmss", null).ToString("yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.CreateSpecificCulture("ja-JP"));
          }
        }

        SetPropertyChanged("readDate");
      }
      get
      {
        return m_readDate;
      }
    }
  }

}
