/*
 * xUnit tests of the Branch rules. Each EnableAppend flag refuses its kind of item and leaves the
 * collections unchanged. AppendBranch fires only for accepted branches, and a department cannot be
 * appended to itself or to any of its descendants.
 */
using System.Collections.Generic;
using DravoRia.OrgChart.Models;
using Xunit;

namespace DravoRia.OrgChart.Tests
{
    public class BranchTests
    {
        [Fact]
        public void AppendStaffObeysEnableAppendStaff()
        {
            var staff = new Staff() { Name = "西饼" };
            var branchPool = new Branch() { Name = "未分配的部门", EnableAppendStaff = false };
            var department = new Branch() { Name = "财务部3" };

            Assert.False(branchPool.TryAppendStaff(staff));
            Assert.Empty(branchPool.Staffs);
            Assert.True(department.TryAppendStaff(staff));
            Assert.Equal(new[] { staff }, department.Staffs);
        }

        [Fact]
        public void AppendBranchObeysEnableAppendBranchAndRaisesAppendBranch()
        {
            var department = new Branch() { Name = "财务部12" };
            var staffPool = new Branch() { Name = "未分配的员工", EnableAppendBranch = false };
            var branchPool = new Branch() { Name = "未分配的部门", EnableAppendStaff = false };
            var raised = new List<Branch>();
            // Subscribing List.Add records each branch the event passes, so raised shows both
            // whether the event fired and with which branch.
            staffPool.AppendBranch += raised.Add;
            branchPool.AppendBranch += raised.Add;

            // staffPool has EnableAppendBranch off, so neither its collection nor the event
            // changes.
            Assert.False(staffPool.TryAppendBranch(department));
            Assert.Empty(staffPool.Embranchment);
            Assert.Empty(raised);
            Assert.True(branchPool.TryAppendBranch(department));
            Assert.Equal(new[] { department }, branchPool.Embranchment);
            Assert.Equal(new[] { department }, raised);
        }

        [Fact]
        public void AppendBranchRefusesItselfAndItsOwnSubDepartments()
        {
            var grandChild = new Branch() { Name = "财务部211" };
            var child = new Branch() { Name = "财务部21" };
            var department = new Branch() { Name = "财务部2" };
            // The tree is built with Embranchment.Add directly, which bypasses TryAppendBranch and
            // its event.
            child.Embranchment.Add(grandChild);
            department.Embranchment.Add(child);

            Assert.False(department.TryAppendBranch(department));
            // grandChild lies two levels under department, so Holds walks from department to child
            // to grandChild and refuses the move.
            Assert.False(grandChild.TryAppendBranch(department));
            Assert.Equal(new[] { child }, department.Embranchment);
            Assert.Empty(grandChild.Embranchment);
        }
    }
}
