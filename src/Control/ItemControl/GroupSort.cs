/*
 * Orders tree nodes for sorting as an IComparer. Pairs whose tags are not both Emp compare by node
 * text. Pairs of Emp tags compare by keys picked by the OrderType given at construction. The
 * static Emp.UseOrderText flag chooses between a multi-key cascade of Order fields and a single
 * PositionOrder or DutyOrder key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CysaRex.DB.Org;
using CysaRex.Service.ResponseService;

namespace CysaRex.Control.ItemControl
{
	public class GroupSort : IComparer
	{
		private bool m_bSort;

		/// <summary>
		/// Picks the leading sort key. The bool constructor leaves it at POSITION, the enum's first
		/// value.
		/// </summary>
		private OrderType m_type;

		public GroupSort(bool _bSort)
		{
			this.m_bSort = _bSort;
		}

		public GroupSort(OrderType _type)
		{
			this.m_type = _type;
		}

		/// <summary>
		/// Both arguments must be TreeNodes, because a null from either cast makes the Tag access
		/// throw.
		/// </summary>
		public int Compare(object x, object y)
		{
			TreeNode treeNode = x as TreeNode;
			TreeNode treeNode2 = y as TreeNode;
			int num;
			if (treeNode.Tag is List<Member> && treeNode2.Tag is List<Member>)
			{
				num = string.Compare(treeNode.Text, treeNode2.Text);
			}
			else
			{
				if (treeNode.Tag is Emp && treeNode2.Tag is Emp)
				{
					Emp emp = treeNode.Tag as Emp;
					Emp emp2 = treeNode2.Tag as Emp;
					if (Emp.UseOrderText)
					{
						// The cascade is position, then duty, then number, then enter date, with
						// the name as the last tie-break. Nullable.Compare puts a null key before
						// any value.
						if (this.m_type == OrderType.POSITION)
						{
							if (Nullable.Compare(emp.OrderPosition, emp2.OrderPosition) == 0)
							{
								if (Nullable.Compare(emp.OrderDuty, emp2.OrderDuty) == 0)
								{
									if (Nullable.Compare(emp.OrderNum, emp2.OrderNum) == 0)
									{
										if (Nullable.Compare(emp.OrderEnterDate, emp2.OrderEnterDate) == 0)
										{
											return string.Compare(emp.EmpName, emp2.EmpName);
										}
										return Nullable.Compare(emp.OrderEnterDate, emp2.OrderEnterDate);
									}
									else
									{
										num = Nullable.Compare(emp.OrderNum, emp2.OrderNum);
									}
								}
								else
								{
									num = Nullable.Compare(emp.OrderDuty, emp2.OrderDuty);
								}
							}
							else
							{
								num = Nullable.Compare(emp.OrderPosition, emp2.OrderPosition);
							}
						}
						else
						{
							if (this.m_type == OrderType.DUTY)
							{
								// This is the same cascade with duty and position swapped. For
								// example, equal duties with positions 1 and 3 give a negative
								// result.
								if (Nullable.Compare(emp.OrderDuty, emp2.OrderDuty) == 0)
								{
									if (Nullable.Compare(emp.OrderPosition, emp2.OrderPosition) == 0)
									{
										if (Nullable.Compare(emp.OrderNum, emp2.OrderNum) == 0)
										{
											if (Nullable.Compare(emp.OrderEnterDate, emp2.OrderEnterDate) == 0)
											{
												return string.Compare(emp.EmpName, emp2.EmpName);
											}
											return Nullable.Compare(emp.OrderEnterDate, emp2.OrderEnterDate);
										}
										else
										{
											num = Nullable.Compare(emp.OrderNum, emp2.OrderNum);
										}
									}
									else
									{
										num = Nullable.Compare(emp.OrderPosition, emp2.OrderPosition);
									}
								}
								else
								{
									num = Nullable.Compare(emp.OrderDuty, emp2.OrderDuty);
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
						// Only one key is used here, so an equal key yields 0 with no name
						// tie-break.
						if (this.m_type == OrderType.POSITION)
						{
							num = Nullable.Compare(emp.PositionOrder, emp2.PositionOrder);
						}
						else
						{
							if (this.m_type == OrderType.DUTY)
							{
								num = Nullable.Compare(emp.DutyOrder, emp2.DutyOrder);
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
					// This branch is also reached when only one tag is an Emp.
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
