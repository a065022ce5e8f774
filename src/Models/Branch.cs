/*
 * A department model holding a name, sub-departments and staff in observable collections, so bound
 * views follow adds and removes. Replacing either collection raises PropertyChanged. The two Try
 * methods gate additions through the EnableAppend flags, and TryAppendBranch uses the recursive
 * Holds check to refuse a move that would put a department inside itself or its descendants.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DravoRia.OrgChart.Models
{
    /// <summary>
    /// 部门
    /// </summary>
    public class Branch : INotifyPropertyChanged
    {
        private ObservableCollection<Branch> embranchment = new ObservableCollection<Branch>();
        private ObservableCollection<Staff> staffs = new ObservableCollection<Staff>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 有部门被放入本部门时触发
        /// </summary>
        public event Action<Branch> AppendBranch;

        public string Name { get; set; }

        public bool EnableAppendBranch { get; set; } = true;

        public bool EnableAppendStaff { get; set; } = true;

        /// <summary>
        /// 下属部门
        /// </summary>
        public ObservableCollection<Branch> Embranchment
        {
            get { return embranchment; }
            set
            {
                embranchment = value;
                OnPropertyChanged("Embranchment");
            }
        }

        /// <summary>
        /// 部门员工
        /// </summary>
        public ObservableCollection<Staff> Staffs
        {
            get { return staffs; }
            set
            {
                staffs = value;
                OnPropertyChanged("Staffs");
            }
        }

        /// <summary>
        /// 将员工放入本部门，EnableAppendStaff 为 false 时拒绝
        /// </summary>
        /// <returns>是否已放入</returns>
        public bool TryAppendStaff(Staff staff)
        {
            if (!EnableAppendStaff)
            {
                return false;
            }
            Staffs.Add(staff);
            return true;
        }

        /// <summary>
        /// 将部门放入本部门并触发 AppendBranch；EnableAppendBranch 为 false，或本部门就是该部门或其下属部门时拒绝
        /// </summary>
        /// <returns>是否已放入</returns>
        public bool TryAppendBranch(Branch branch)
        {
            // Asks whether the incoming branch contains this one. For example, dropping a
            // department onto its own grandchild finds the grandchild among its descendants and is
            // refused, so the tree never gains a cycle.
            if (!EnableAppendBranch || branch.Holds(this))
            {
                return false;
            }
            // The branch is not removed from its old parent here; the drag source node removes it
            // once the drop reports Move.
            Embranchment.Add(branch);
            if (AppendBranch != null)
            {
                AppendBranch(branch);
            }
            return true;
        }

        /// <summary>
        /// 本部门是否就是 branch，或在任一层下属部门中含有 branch
        /// </summary>
        private bool Holds(Branch branch)
        {
            // Searches depth-first through every level and compares references, so a different
            // Branch with the same Name does not match.
            return this == branch || Embranchment.Any(b => b.Holds(branch));
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
