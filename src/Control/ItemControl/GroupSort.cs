namespace CysaRex.Control.ItemControl
{
	/// <summary>
	/// Compares TreeNodes for the directory tree: member-list groups and other nodes by label,
	/// employees by the chosen OrderType.
	/// </summary>
	public class GroupSort : global::System.Collections.IComparer
	{
		private bool m_bSort;

		private global::CysaRex.Control.ItemControl.GroupSort.OrderType m_type;

		/// <summary>
		/// This constructor leaves m_type at its default, POSITION, because that member is the
		/// enum's zero value.
		/// </summary>
		public GroupSort(bool _bSort)
		{
			this.m_bSort = _bSort;
		}

		public GroupSort(global::CysaRex.Control.ItemControl.GroupSort.OrderType _type)
		{
			this.m_type = _type;
		}

		/// <summary>
		/// Both arguments must be TreeNodes, or the casts yield null and reading Tag throws.
		/// </summary>
		public int Compare(object x, object y)
		{
			global::System.Windows.Forms.TreeNode treeNode = x as global::System.Windows.Forms.TreeNode;
			global::System.Windows.Forms.TreeNode treeNode2 = y as global::System.Windows.Forms.TreeNode;
			bool flag = treeNode.Tag is global::System.Collections.Generic.List<global::CysaRex.Service.ResponseService.Member> && treeNode2.Tag is global::System.Collections.Generic.List<global::CysaRex.Service.ResponseService.Member>;
			int num;
			if (flag)
			{
				num = string.Compare(treeNode.Text, treeNode2.Text);
			}
			else
			{
				// A node pair with only one Emp tag falls through to the label comparison below.
				bool flag2 = treeNode.Tag is global::CysaRex.DB.Org.Emp && treeNode2.Tag is global::CysaRex.DB.Org.Emp;
				if (flag2)
				{
					global::CysaRex.DB.Org.Emp emp = treeNode.Tag as global::CysaRex.DB.Org.Emp;
					global::CysaRex.DB.Org.Emp emp2 = treeNode2.Tag as global::CysaRex.DB.Org.Emp;
					// When this flag is set, each sort key falls back through the other keys, then
					// entry date, then name. Two employees only tie if all of these are equal.
					bool useOrderText = global::CysaRex.DB.Org.Emp.UseOrderText;
					if (useOrderText)
					{
						// Example: rank orders 3 and 3 tie, so duty orders 1 and 2 decide and the
						// result is negative.
						bool flag3 = this.m_type == global::CysaRex.Control.ItemControl.GroupSort.OrderType.POSITION;
						if (flag3)
						{
							// Nullable.Compare orders a null key before any value, so employees
							// without a rank order come first.
							bool flag4 = global::System.Nullable.Compare<long>(emp.OrderPosition, emp2.OrderPosition) == 0;
							if (flag4)
							{
								bool flag5 = global::System.Nullable.Compare<long>(emp.OrderDuty, emp2.OrderDuty) == 0;
								if (flag5)
								{
									bool flag6 = global::System.Nullable.Compare<long>(emp.OrderNum, emp2.OrderNum) == 0;
									if (flag6)
									{
										bool flag7 = global::System.Nullable.Compare<int>(emp.OrderEnterDate, emp2.OrderEnterDate) == 0;
										if (flag7)
										{
											// string.Compare is culture-sensitive and orders a
											// null name before any name.
											return string.Compare(emp.EmpName, emp2.EmpName);
										}
										return global::System.Nullable.Compare<int>(emp.OrderEnterDate, emp2.OrderEnterDate);
									}
									else
									{
										num = global::System.Nullable.Compare<long>(emp.OrderNum, emp2.OrderNum);
									}
								}
								else
								{
									num = global::System.Nullable.Compare<long>(emp.OrderDuty, emp2.OrderDuty);
								}
							}
							else
							{
								num = global::System.Nullable.Compare<long>(emp.OrderPosition, emp2.OrderPosition);
							}
						}
						else
						{
							bool flag8 = this.m_type == global::CysaRex.Control.ItemControl.GroupSort.OrderType.DUTY;
							if (flag8)
							{
								bool flag9 = global::System.Nullable.Compare<long>(emp.OrderDuty, emp2.OrderDuty) == 0;
								if (flag9)
								{
									bool flag10 = global::System.Nullable.Compare<long>(emp.OrderPosition, emp2.OrderPosition) == 0;
									if (flag10)
									{
										bool flag11 = global::System.Nullable.Compare<long>(emp.OrderNum, emp2.OrderNum) == 0;
										if (flag11)
										{
											bool flag12 = global::System.Nullable.Compare<int>(emp.OrderEnterDate, emp2.OrderEnterDate) == 0;
											if (flag12)
											{
												return string.Compare(emp.EmpName, emp2.EmpName);
											}
											return global::System.Nullable.Compare<int>(emp.OrderEnterDate, emp2.OrderEnterDate);
										}
										else
										{
											num = global::System.Nullable.Compare<long>(emp.OrderNum, emp2.OrderNum);
										}
									}
									else
									{
										num = global::System.Nullable.Compare<long>(emp.OrderPosition, emp2.OrderPosition);
									}
								}
								else
								{
									num = global::System.Nullable.Compare<long>(emp.OrderDuty, emp2.OrderDuty);
								}
							}
							else
							{
								num = string.Compare(emp.EmpName, emp2.EmpName);
							}
						}
					}
					else
					{
						// Without order text there is a single key and no fallback, so employees
						// with equal keys compare as equal.
						bool flag13 = this.m_type == global::CysaRex.Control.ItemControl.GroupSort.OrderType.POSITION;
						if (flag13)
						{
							num = global::System.Nullable.Compare<long>(emp.PositionOrder, emp2.PositionOrder);
						}
						else
						{
							bool flag14 = this.m_type == global::CysaRex.Control.ItemControl.GroupSort.OrderType.DUTY;
							if (flag14)
							{
								num = global::System.Nullable.Compare<long>(emp.DutyOrder, emp2.DutyOrder);
							}
							else
							{
								num = string.Compare(emp.EmpName, emp2.EmpName);
							}
						}
					}
				}
				else
				{
					num = string.Compare(treeNode.Text, treeNode2.Text);
				}
			}
			return num;
		}

		public enum OrderType
		{
			POSITION,
			DUTY,
			NAME
		}
	}
}
