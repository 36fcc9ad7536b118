/*
 * Holds view models and a converter for the chat screen. NoticeInfo is a bindable notice: setting
 * EmpSeq looks up the poster's display name in the organization list, and ParsingMessage turns
 * mention markup into WPF inlines. ChatCollection is an observable chat list that refuses a second
 * chat with the same chatId and applies read marks by lowering unread counts.
 * EmpSeqToEmpPositionConverter maps an employee number to the label picked by the display options
 * and caches the result per converter instance. GrpTitleDataContext only carries two strings.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using static CysaRex.DB.SettingInfo;
using CysaRex.Info;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;

namespace CysaRex.Win_Chat.Control
{
	/// <summary>
	/// Every property except TimeStamp and NoticeId raises PropertyChanged when it is set, so
	/// bindings to those two are not refreshed when they change.
	/// </summary>
	public class NoticeInfo : INotifyPropertyChanged
	{
		private string _noticeId;

		private string _note;

		private string _empSeq;

		private string _empName;

		private bool _IsVisible;

		private bool _IsFold;

        private bool _NeverSee;
        public string TimeStamp
        {
            get; set;
        }
        public string NoticeId
        {
            get
            {
                return this._noticeId;
            }
            set
            {
                this._noticeId = value;
            }
        }

		public string Note
		{
			get
			{
				return this._note;
			}
			set
			{
				this._note = value;
				this.setPropertyChanged("Note");
			}
		}

		public string EmpSeq
		{
			get
			{
				return this._empSeq;
			}
            
			set
			{
				this._empSeq = value;
                // The name is built again on each set: EmpName "X" with Duty "Y" gives "X Y". If
                // no one in OrgEmpList has the number, "Unknown User" is shown. Assigning through
                // NoticeEmpName, not the field, makes the binding update.
                var userInfo = UserInfo.OrgEmpList.Where(e => e.EmpSeq == this._empSeq).FirstOrDefault();
                if (userInfo != null)
                {
                    NoticeEmpName = string.Format("{0} {1}", userInfo.EmpName, userInfo.Duty);
                }
                else
                {
                    NoticeEmpName = "Unknown User";
                }
			}
		}

		public string NoticeEmpName
		{
			get
			{
				return this._empName;
			}
			set
			{
				this._empName = value;
				this.setPropertyChanged("NoticeEmpName");
			}
		}

		public bool IsVisible
		{
			get
			{
				return this._IsVisible;
			}
			set
			{
				this._IsVisible = value;
				this.setPropertyChanged("IsVisible");
			}
		}

		public bool IsFold
		{
			get
			{
				return this._IsFold;
			}
			set
			{
				this._IsFold = value;
				this.setPropertyChanged("IsFold");
			}
		}

        public bool NeverSee
        {
            get
            {
                return this._NeverSee;
            }
            set
            {
                this._NeverSee = value;
                this.setPropertyChanged("NeverSee");
            }
        }

        /// <summary>
        /// Splits a notice into text runs and its |>@empseq="...",name="..."@<| mentions; a mention
        /// shows as "@name", in bold where mentions are highlighted.
        /// </summary>
        public static List<Inline> ParsingMessage(bool highlight, string message, MatchCollection matches)
        {
            // The matches must come from this same message and be in ascending order, because
            // index only moves forward. No matches gives one run with the whole message, and an
            // empty message gives an empty list.
            var inlines = new List<Inline>();
            int index = 0;
            foreach (Match m in matches)
            {
                // Text before the mention is added only when there is some, so two mentions side
                // by side produce no empty run. For example, "hi " + markup + " ok" gives "hi ",
                // "@name" and " ok".
                if (m.Index > index)
                    inlines.Add(new Run(message.Substring(index, m.Index - index)));
                var mention = new Run("@" + m.Groups[2].Value);
                if (highlight)
                    mention.FontWeight = FontWeights.Bold;
                inlines.Add(mention);
                // Skipping the full match length drops the whole markup, so only the "@name" run
                // stands for it.
                index = m.Index + m.Length;
            }
            if (index < message.Length)
                inlines.Add(new Run(message.Substring(index)));
            return inlines;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void setPropertyChanged(string name)
		{
			// With no subscribers the event is null and nothing is raised.
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}     
	}

    public class ChatCollection: ObservableCollection<Chat>
    {
        public ChatCollection()
            : base()
        {

        }
        public ChatCollection(IEnumerable<Chat> chatList)
            : base(chatList)
        {

        }

        /// <summary>
        /// The new modifier hides the base Add. The duplicate check therefore applies only to calls
        /// made through a ChatCollection reference; a call through Collection&lt;Chat&gt; or IList
        /// reaches the base method and is not checked. A duplicate chatId is dropped without
        /// notice. A null chat throws inside the try and is only logged.
        /// </summary>
        public new void Add(Chat chat)
        {
            try
            {
                if (this.GetItem(chat.chatId) == null)
                {
                    base.Add(chat);
                }
            }
            catch(Exception ex)
            {
                Common.WriteErrorLog("Add", "ChatCollection", ex);
            }
        }

        /// <summary>
        /// The position is used only when chatId is new. Like Add, this hides the base method
        /// instead of overriding it.
        /// </summary>
        public new void Insert(int index, Chat chat)
        {
            try
            {
                if (this.GetItem(chat.chatId) == null)
                {
                    base.Insert(index, chat);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("Add", "ChatCollection", ex);
            }
        }

        public new void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Read marks: a member read the chats after fromTimeStamp (none: from the first) up to
        /// toTimeStamp, so each of them that the member did not send has one unread member less,
        /// once: a chat whose receiver entry already shows the member read it (as ChattingRoom
        /// marks the user's own on arrival) stays as it is.
        /// </summary>
        public void RefUserRead(string toTimeStamp, string fromTimeStamp, string empSeq)
        {
            // toTimeStamp must parse as a number. A parse failure is not caught here and reaches
            // the caller.
            long to = long.Parse(toTimeStamp);
            long from = string.IsNullOrEmpty(fromTimeStamp) ? 0 : long.Parse(fromTimeStamp);
            // The range excludes from and includes to: with from "100" and to "300", chats at 100,
            // 200 and 300 give only 200 and 300. Chats the member sent never count.
            foreach (var chat in this.Where(c => c.SortTimeStamp > from && c.SortTimeStamp <= to && c.sendEmpSeq != empSeq))
            {
                Receiver reader = chat.receiver?.FirstOrDefault(r => r.empSeq == empSeq);
                long read;
                if (reader != null && long.TryParse(reader.readTimeStamp, out read) && read >= chat.SortTimeStamp)
                    continue;
                // Storing toTimeStamp makes a repeated call over the same range skip the chat. A
                // member with no receiver entry gets no mark, so each call covering that chat
                // lowers its count again.
                if (reader != null)
                    reader.readTimeStamp = toTimeStamp;
                int count;
                // A count that is not a number, or is already 0, is left as it is; "3" becomes
                // "2".
                if (int.TryParse(chat.unReadUserCount, out count) && count > 0)
                    chat.unReadUserCount = (count - 1).ToString();
            }
        }

        public Chat GetItem(string key)
        {
            // This is a linear scan that returns the first chat with the key, or null. It is also
            // what makes each Add and Insert cost O(n).
            return this.FirstOrDefault(c => c.chatId == key);
        }
    }

    public class EmpSeqToEmpPositionConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Maps each employee number to the label computed for it the first time. Later changes to
        /// the options or the org data are not shown by this converter instance.
        /// </summary>
        private Dictionary<string, string> EmpPositionList;

        public EmpSeqToEmpPositionConverter()
        {
            this.EmpPositionList = new Dictionary<string, string>();
        }

        ~EmpSeqToEmpPositionConverter()
        {
            this.EmpPositionList.Clear();
            this.EmpPositionList = null;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null returns null. An empty string falls through to the null at the end and is not
            // cached.
            if (value == null)
            {
                return null;
            }

            try
            {
                var sEmpSeq = value.ToString();
                if (!string.IsNullOrEmpty(sEmpSeq))
                {
                    if (!this.EmpPositionList.ContainsKey(sEmpSeq))
                    {
                        var result = string.Empty;
                        var emp = Common.FindEmpInfo(sEmpSeq);
                        // An unknown employee, and any option value that no case matches, leave
                        // result empty. That empty string is cached like any other result.
                        if (emp != null)
                        {
                            // Option 0 hands the choice to MEMBER_VIEW_MODE_1, whose numbering
                            // differs from this one: there LoginId is 0, while here it is 3.
                            switch (OptionInfo.OrgUserShowType1)
                            {
                                case 0:
                                    {
                                        switch (AppSettingInfo.MEMBER_VIEW_MODE_1)
                                        {
                                            case 0:
                                                {
                                                    result = emp.LoginId;
                                                    break;
                                                }

                                            case 1:
                                                {
                                                    result = emp.Position;
                                                    break;
                                                }

                                            case 2:
                                                {
                                                    result = emp.Duty;

                                                    break;
                                                }

                                            case 3:
                                                {
                                                    result = string.Empty;

                                                    break;
                                                }
                                        }

                                        break;
                                    }

                                case 1:
                                    {
                                        result = emp.Position;

                                        break;
                                    }

                                case 2:
                                    {
                                        result = emp.Duty;

                                        break;
                                    }

                                case 3:
                                    {
                                        result = emp.LoginId;

                                        break;
                                    }

                                case 4:
                                    {
                                        result = string.Empty;

                                        break;
                                    }
                            }
                        }

                        this.EmpPositionList[sEmpSeq] = result;
                        return result;
                    }
                    else
                    {
                        return this.EmpPositionList[sEmpSeq];
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("EmpSeqToEmpPositionConverter(MsgMain)", this.GetType().Name, ex);
                return null;
            }

            return null;
        }

        /// <summary>
        /// Conversion is one-way only; a TwoWay binding that writes back gets this exception.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException("Two way conversion is not supported.");
        }
    }

    /// <summary>
    /// Holds only the two strings a group title binds to. No notification is raised, so the values
    /// should be set before binding.
    /// </summary>
    public class GrpTitleDataContext
    {
        public string EmpList { get; set; }
        public string EmpNames { get; set; }
        public GrpTitleDataContext()
        {

        }
    }
}
