/*
 * Seeds four fixed users, one per role, and matches stored users by Username. Each password goes
 * through UserService.HashPassword before it is put on the user. Each user gets a single RoleUser
 * whose Role is fetched from the shared RolesSeeder, and Initialize seeds roles before users.
 */
using Microsoft.EntityFrameworkCore;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Services;
using System.Collections.Generic;

namespace DaldaRel.Data
{
    public class UserSeeder : BaseSeeder<User>
    {
        /// <summary>
        /// Supplies role entities for the RoleUser links and is set once in the constructor.
        /// </summary>
        RolesSeeder RolesSeeder;

        public UserSeeder(AdminContext context, RolesSeeder rolesSeeder) : base(context)
        {
            RolesSeeder = rolesSeeder;
        }

        public override List<User> GetSeeds()
        {
            List<User> list = new List<User>();
            User user;
            
            // This is the SysAdmin user; all four users are built the same way and differ only in
            // username, names, password source and role.
            user = new User()
            {
                Username = ib.ir.Gc(), FirstName = ib.ir.GB(), LastName = ib.ir.cX(), Password = UserService.HashPassword(ib.ir.GD()),
                UserRoles = new List<RoleUser>(){
                    new RoleUser(){ Role = RolesSeeder.GetItem(Role.Items.SysAdmin)}
                }
            };
            list.Add(user);


            user = new User()
            {
                Username = ib.ir.Gd(), FirstName = ib.ir.GB(), LastName = ib.ir.z(), Password = UserService.HashPassword(ib.ir.GE()),
                UserRoles = new List<RoleUser>(){
                    new RoleUser(){ Role = RolesSeeder.GetItem(Role.Items.Admin)}
                }
            };
            list.Add(user);


            user = new User()
            {
                Username = ib.ir.Ge(), FirstName = ib.ir.GB(), LastName = ib.ir.z(), Password = UserService.HashPassword(ib.ir.GD()),
                UserRoles = new List<RoleUser>(){
                    new RoleUser(){ Role = RolesSeeder.GetItem(Role.Items.Reporter)}
                }
            };
            list.Add(user);

            // The supervisor user carries SupervisorId 2 as a literal key, so it points at
            // whichever user has id 2 in the database.
            user = new User()
            {
                Username = ib.ir.GF(), FirstName = ib.ir.Gf(), LastName = ib.ir.GG(), Password = UserService.HashPassword(ib.ir.GD()), SupervisorId = 2,
                UserRoles = new List<RoleUser>(){
                    new RoleUser(){ Role = RolesSeeder.GetItem(Role.Items.Supervisor)}
                }
            };
            list.Add(user);

            return list;
        }

        /// <summary>
        /// Username is the only identity, so differences in names, password or roles do not make
        /// two users count as different here.
        /// </summary>
        protected override bool ItemIsEqual(User item1, User item2)
        {
            return item1.Username == item2.Username;
        }
    }
}
