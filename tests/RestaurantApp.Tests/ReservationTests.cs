/*
 * Exercises ReservationRepository's insert, listing, update and delete against the database,
 * without any screen. Each reservation is placed at a time on a FreeDay, and read back with GetAll
 * over that time. A delete is expected to leave the row in place with status "cancelled".
 */
using System;
using System.Linq;
using RestaurantApp.DAL;
using RestaurantApp.Models;
using Xunit;

namespace RestaurantApp.Tests
{
    public class ReservationTests
    {
        private readonly ReservationRepository repo = new ReservationRepository();

        /// <summary>
        /// Always the first table, 90 minutes, 2 guests. The row is read back so that its id and
        /// joined names come from the repository. Single fails if another reservation matches the
        /// same range.
        /// </summary>
        private Reservation NewReservation(DateTime at, string status = "confirmed", string notes = "")
        {
            repo.Insert(new Reservation { TableId = Db.Table(0), ReservedAt = at, DurationMin = 90, GuestsCount = 2, Status = status, Notes = notes });
            return repo.GetAll("", at, at).Single();
        }

        [Fact]
        public void ReservationsAreAddedListedUpdatedAndCancelled()
        {
            var at = Db.FreeDay().AddHours(19);
            var waiter = Db.NewEmployee();
            var reservation = NewReservation(at, notes: "у окна");
            Assert.Equal("у окна", reservation.Notes);
            Assert.Null(reservation.ClientId);

            reservation.GuestsCount = 5;
            reservation.EmployeeId = waiter.EmployeeId;
            repo.Update(reservation);
            var updated = repo.GetAll("", at, at).Single();
            Assert.Equal(5, updated.GuestsCount);
            // The re-read shows that EmployeeId was stored and is joined back as last name plus
            // first name.
            Assert.Equal(waiter.LastName + " Иван", updated.EmployeeName);

            repo.Delete(reservation.ReservationId);
            // After Delete the reservation is still listed, now marked cancelled.
            Assert.Equal("cancelled", repo.GetAll("", at, at).Single().Status);
        }

        [Fact]
        public void ListFiltersOnStatusAndDateRange()
        {
            var day = Db.FreeDay();
            var confirmed = NewReservation(day.AddHours(12));
            var cancelled = NewReservation(day.AddHours(18));
            var nextDay = NewReservation(day.AddDays(1).AddHours(12));
            repo.Delete(cancelled.ReservationId);

            // "Все" lists both statuses. The expected sequence puts the 18:00 reservation before
            // the 12:00 one and leaves out the next day's.
            Assert.Equal(new[] { cancelled.ReservationId, confirmed.ReservationId },
                repo.GetAll("Все", day, day.AddDays(1)).Select(r => r.ReservationId));
            Assert.Equal(confirmed.ReservationId, repo.GetAll("confirmed", day, day.AddDays(1)).Single().ReservationId);
            Assert.Equal(cancelled.ReservationId, repo.GetAll("cancelled", day, day.AddDays(1)).Single().ReservationId);
            // Called with only a start date, the list must include the next day's reservation.
            Assert.Contains(repo.GetAll("", day.AddDays(1)), r => r.ReservationId == nextDay.ReservationId);
        }
    }
}
