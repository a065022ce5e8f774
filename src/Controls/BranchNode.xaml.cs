/*
 * A user control that shows one Branch through its DataContext and moves staff and sub-departments
 * between nodes by drag and drop. Dragging a member starts a move, and the receiving node's Drop
 * handler asks its own Branch to accept it. Only when the drop reports Move does the source node
 * remove the member from its Branch.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DravoRia.OrgChart.Models;

namespace DravoRia.OrgChart.Controls
{
    /// <summary>
    /// 组织结构图中的一个部门节点：部门名称、员工和并排的下属部门节点
    /// </summary>
    public partial class BranchNode : UserControl
    {
        public BranchNode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 节点显示的部门；下属部门节点从所在的列表项继承
        /// </summary>
        public Branch Branch
        {
            get { return DataContext as Branch; }
            set { DataContext = value; }
        }

        /// <summary>
        /// 拖动本部门的员工或下属部门，被目标节点接收后从本部门移除
        /// </summary>
        private void Member_MouseMove(object sender, MouseEventArgs e)
        {
            var member = ((FrameworkElement)sender).DataContext;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                e.Handled = true;
                // DoDragDrop returns the effect set by the target, so a refused drop (None) leaves
                // the member where it was.
                if (DragDrop.DoDragDrop((DependencyObject)sender, member, DragDropEffects.Move) == DragDropEffects.Move)
                {
                    var staff = member as Staff;
                    if (staff != null)
                    {
                        Branch.Staffs.Remove(staff);
                    }
                    else
                    {
                        Branch.Embranchment.Remove((Branch)member);
                    }
                }
            }
        }

        /// <summary>
        /// 按部门的放入规则接收员工或部门，只有被接收时拖动源才移除它
        /// </summary>
        private void BranchNode_Drop(object sender, DragEventArgs e)
        {
            var staff = e.Data.GetData(typeof(Staff)) as Staff;
            var branch = e.Data.GetData(typeof(Branch)) as Branch;
            // Staff is checked first; with neither type in the data, taken is false and the drop
            // is refused.
            var taken = staff != null ? Branch.TryAppendStaff(staff) : branch != null && Branch.TryAppendBranch(branch);
            e.Effects = taken ? DragDropEffects.Move : DragDropEffects.None;
            e.Handled = true;
        }
    }
}
