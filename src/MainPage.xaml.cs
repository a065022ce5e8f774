/*
 * Builds three sample org-chart trees in the constructor and assigns each to a node control
 * declared in the page markup. The third tree's root subscribes to AppendBranch, and the handler
 * flattens whichever Branch the event passes. It empties that branch and moves its staff into the
 * unallocated-staff node. It then moves its sub-departments into the unallocated-department node,
 * recursing down each level. Both unallocated nodes' Branch objects are shared targets that the
 * recursion appends to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DravoRia.OrgChart.Models;

namespace DravoRia.OrgChart
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            // Must run first, because it creates mainBranchNode and the other named nodes that are
            // assigned below.
            InitializeComponent();
            // The sample root has one staff member and three children. The first child has two
            // sub-branches and the second has three; the first of those has three more.
            var branch = new Branch();
            branch.Name = "财务部";
            branch.Embranchment = new System.Collections.ObjectModel.ObservableCollection<Branch>()
            {
                new Branch(){Name= "财务部1"},
                new Branch(){Name = "财务部2"},
                new Branch(){Name = "财务部3"}
            };
            branch.Staffs = new System.Collections.ObjectModel.ObservableCollection<Staff>()
            {
                new Staff(){Name= "王小明"}
            };
            branch.Embranchment[0].Embranchment = new System.Collections.ObjectModel.ObservableCollection<Branch>()
            {
                new Branch(){Name= "财务部11"},
                new Branch(){Name = "财务部12"}
            };
            branch.Embranchment[0].Staffs = new System.Collections.ObjectModel.ObservableCollection<Staff>()
            {
                new Staff(){Name= "李华"},
                new Staff(){Name= "刘强"}
            };
            branch.Embranchment[1].Embranchment = new System.Collections.ObjectModel.ObservableCollection<Branch>()
            {
                new Branch(){Name= "财务部21"},
                new Branch(){Name = "财务部22"},
                new Branch(){Name = "财务部23"}
            };
            branch.Embranchment[1].Embranchment[0].Embranchment = new System.Collections.ObjectModel.ObservableCollection<Branch>()
            {
                new Branch(){Name= "财务部211"},
                new Branch(){Name = "财务部212"},
                new Branch(){Name = "财务部213"}
            };
            mainBranchNode.Branch = branch;

            // Reusing the local variable leaves the first tree attached, since only the local
            // reference changes.
            branch = new Branch() { Name = "未分配的员工", EnableAppendBranch = false };
            branch.Staffs = new System.Collections.ObjectModel.ObservableCollection<Staff>()
            {
                new Staff(){Name= "西饼"},
                 new Staff(){Name= "京津"}
            };
            unAllocateStaffNode.Branch = branch;

            branch = new Branch() { Name = "未分配的部门",EnableAppendStaff=false };
            branch.Embranchment = new System.Collections.ObjectModel.ObservableCollection<Branch>()
            {
                new Branch(){Name= "人力资源部"},
                new Branch(){Name = "技术研发部"},
                new Branch(){Name = "物流部门"}
            };
            // Only this root is subscribed, so events from branches in the other trees never reach
            // the handler.
            branch.AppendBranch += new Action<Branch>(branch_AppendBranch);
            unAllocateBranchNode.Branch = branch;
        }

        void branch_AppendBranch(Branch branch)
        {
            this.AppendBranch(branch);
        }
        /// <summary>
        /// 将部门下的员工和下属部门移入未分配节点
        /// </summary>
        /// <param name="currentBranch"></param>
        private void AppendBranch(Branch currentBranch)
        {
            var branches = currentBranch.Embranchment;
            var staffs = currentBranch.Staffs;

            //清空 currentBranch 下的所有成员
            currentBranch.Embranchment = new System.Collections.ObjectModel.ObservableCollection<Branch>();
            currentBranch.Staffs = new System.Collections.ObjectModel.ObservableCollection<Staff>();

            //将 currentBranch 下的所有成员 移动到 unAllocateStaffNode 节点
            foreach (Staff staff in staffs)
            {
                // Staff are added after any already unallocated, in their original order.
                unAllocateStaffNode.Branch.Staffs.Add(staff);
            }

            //将 currentBranch 下的所有成员 移动到 unAllocateBranchNode 节点，然后递归处理下属部门
            foreach (Branch branch in branches)
            {
                unAllocateBranchNode.Branch.Embranchment.Add(branch);
                // The recursive call empties each branch just added, so nested levels end up as
                // one flat list. For example, a branch holding 21, which holds 211, yields 21 and
                // 211 side by side with no children.
                this.AppendBranch(branch);
            }
        }
    }
}
